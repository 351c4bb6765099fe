namespace PelroNia.WinClient.Forms.OpticalForms
{
    partial class frmPrintVocc
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frmPrintVocc
            // 
            this.Name = "frmPrintVocc";
            this.Text = "VOCC FORM YAZDIR";
            this.ResumeLayout(false);
        }
    }
}
