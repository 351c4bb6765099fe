namespace PelroNia.WinClient.Forms.Scan
{
    partial class frmCameraScan
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// The rest of the layout is ScanForm's.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCamera = new System.Windows.Forms.Label();
            this.cmbCamera = new PelroNia.WinClient.Controls.CameraComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbToleranceInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCamera
            // 
            this.lblCamera.AutoSize = true;
            this.lblCamera.Location = new System.Drawing.Point(12, 39);
            this.lblCamera.Name = "lblCamera";
            this.lblCamera.Text = "Kamera";
            // 
            // cmbCamera
            // 
            this.cmbCamera.Location = new System.Drawing.Point(60, 36);
            this.cmbCamera.Name = "cmbCamera";
            this.cmbCamera.Size = new System.Drawing.Size(250, 21);
            this.cmbCamera.TabIndex = 1;
            // 
            // pbToleranceInfo
            // 
            this.pbToleranceInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbToleranceInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbToleranceInfo.Location = new System.Drawing.Point(316, 36);
            this.pbToleranceInfo.Name = "pbToleranceInfo";
            this.pbToleranceInfo.Size = new System.Drawing.Size(21, 21);
            this.pbToleranceInfo.TabStop = false;
            // 
            // frmCameraScan
            // 
            this.Controls.Add(this.lblCamera);
            this.Controls.Add(this.cmbCamera);
            this.Controls.Add(this.pbToleranceInfo);
            this.Name = "frmCameraScan";
            this.Text = "Kameradan Oku";
            ((System.ComponentModel.ISupportInitialize)(this.pbToleranceInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblCamera;
        private PelroNia.WinClient.Controls.CameraComboBox cmbCamera;
    }
}
