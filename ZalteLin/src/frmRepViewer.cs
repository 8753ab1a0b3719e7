/*
 * Form whose only content is the full-size Crystal report viewer built by InitializeComponent.
 */
using System.Windows.Forms;

public partial class frmRepViewer : Form
{
    public frmRepViewer()
    {
        InitializeComponent();
    }

}
