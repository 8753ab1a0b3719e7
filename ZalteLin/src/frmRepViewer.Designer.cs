public partial class frmRepViewer
{
    #region Windows Form Designer generated code

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRepViewer));
        this.CRViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
        this.SuspendLayout();
        // 
        // CRViewer
        // 
        this.CRViewer.ActiveViewIndex = -1;
        this.CRViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.CRViewer.Cursor = System.Windows.Forms.Cursors.Default;
        this.CRViewer.Dock = System.Windows.Forms.DockStyle.Fill;
        this.CRViewer.Location = new System.Drawing.Point(0, 0);
        this.CRViewer.Name = "CRViewer";
        this.CRViewer.SelectionFormula = "";
        this.CRViewer.Size = new System.Drawing.Size(913, 511);
        this.CRViewer.TabIndex = 0;
        this.CRViewer.ViewTimeSelectionFormula = "";
        // 
        // frmRepViewer
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(913, 511);
        this.Controls.Add(this.CRViewer);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Name = "frmRepViewer";
        this.Text = "frmRepViewer";
        this.ResumeLayout(false);

    }

    #endregion
    public CrystalDecisions.Windows.Forms.CrystalReportViewer CRViewer;
    private System.ComponentModel.IContainer components = null;
}
