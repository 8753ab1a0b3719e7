/*
 * Loads the ConStr connection string into clsGeneral before any data call, then runs the report
 * viewer form.
 */
using System;
using System.Configuration;
using System.Windows.Forms;

namespace ZalteLin
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            clsGeneral.ConStr = ConfigurationManager.ConnectionStrings["ConStr"].ConnectionString;
            Application.EnableVisualStyles();
            Application.Run(new frmRepViewer());
        }
    }
}
