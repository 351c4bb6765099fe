namespace PelroNia.WinClient.Forms.Exam
{
    partial class frmScan
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCamera = new System.Windows.Forms.Label();
            this.cmbCamera = new PelroNia.WinClient.Controls.CameraComboBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.pbImage = new System.Windows.Forms.PictureBox();
            this.pbScannedImage = new System.Windows.Forms.PictureBox();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbScannedImage)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCamera
            // 
            this.lblCamera.AutoSize = true;
            this.lblCamera.Location = new System.Drawing.Point(12, 15);
            this.lblCamera.Name = "lblCamera";
            this.lblCamera.Text = "Kamera";
            // 
            // cmbCamera
            // 
            this.cmbCamera.Location = new System.Drawing.Point(70, 12);
            this.cmbCamera.Name = "cmbCamera";
            this.cmbCamera.Size = new System.Drawing.Size(250, 21);
            this.cmbCamera.TabIndex = 0;
            this.cmbCamera.SelectedIndexChanged += new System.EventHandler(this.StartCamera);
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 42);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(492, 20);
            this.lblStatus.Text = "Cevap anahtarı formunu kameraya gösteriniz.";
            // 
            // pbImage
            // 
            this.pbImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbImage.Location = new System.Drawing.Point(12, 68);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new System.Drawing.Size(240, 330);
            this.pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbImage.TabStop = false;
            // 
            // pbScannedImage
            // 
            this.pbScannedImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbScannedImage.Location = new System.Drawing.Point(264, 68);
            this.pbScannedImage.Name = "pbScannedImage";
            this.pbScannedImage.Size = new System.Drawing.Size(240, 330);
            this.pbScannedImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbScannedImage.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(429, 408);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Kapat";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // frmScan
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(516, 443);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.pbScannedImage);
            this.Controls.Add(this.pbImage);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.cmbCamera);
            this.Controls.Add(this.lblCamera);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmScan";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Cevap Anahtarını Kameradan Oku";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmScan_FormClosing);
            this.Load += new System.EventHandler(this.StartCamera);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbScannedImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblCamera;
        private PelroNia.WinClient.Controls.CameraComboBox cmbCamera;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.PictureBox pbImage;
        private System.Windows.Forms.PictureBox pbScannedImage;
        private System.Windows.Forms.Button btnClose;
    }
}
