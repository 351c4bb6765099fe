namespace PelroNia.WinClient.Forms.Scan
{
    partial class frmFileScan
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// The rest of the layout is ScanForm's.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnChooseFiles = new System.Windows.Forms.Button();
            this.lblFiles = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnChooseFiles
            // 
            this.btnChooseFiles.Location = new System.Drawing.Point(60, 34);
            this.btnChooseFiles.Name = "btnChooseFiles";
            this.btnChooseFiles.Size = new System.Drawing.Size(110, 25);
            this.btnChooseFiles.TabIndex = 1;
            this.btnChooseFiles.Text = "Dosya Seç...";
            this.btnChooseFiles.UseVisualStyleBackColor = true;
            this.btnChooseFiles.Click += new System.EventHandler(this.btnChooseFiles_Click);
            // 
            // lblFiles
            // 
            this.lblFiles.AutoSize = true;
            this.lblFiles.Location = new System.Drawing.Point(176, 39);
            this.lblFiles.Name = "lblFiles";
            this.lblFiles.Text = "Dosya seçilmedi";
            // 
            // frmFileScan
            // 
            this.Controls.Add(this.btnChooseFiles);
            this.Controls.Add(this.lblFiles);
            this.Name = "frmFileScan";
            this.Text = "Dosyadan Oku";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnChooseFiles;
        private System.Windows.Forms.Label lblFiles;
    }
}
