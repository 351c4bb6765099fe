namespace PelroNia.WinClient.Forms.Scan
{
    partial class ScanForm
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
        /// The base's controls (cbExam, grdResult, grdForms) other than these are placed by
        /// ScanFormBase.Initialize.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblExam = new System.Windows.Forms.Label();
            this.lblFirstNameCaption = new System.Windows.Forms.Label();
            this.lblLastNameCaption = new System.Windows.Forms.Label();
            this.lblSuccessCaption = new System.Windows.Forms.Label();
            this.lblFailCaption = new System.Windows.Forms.Label();
            this.lblEmptyCaption = new System.Windows.Forms.Label();
            this.lblNetCaption = new System.Windows.Forms.Label();
            this.lblSuccessPercentageCaption = new System.Windows.Forms.Label();
            this.lblScoreCaption = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbScannedImage)).BeginInit();
            this.SuspendLayout();
            // 
            // lblExam
            // 
            this.lblExam.AutoSize = true;
            this.lblExam.Location = new System.Drawing.Point(12, 9);
            this.lblExam.Name = "lblExam";
            this.lblExam.Text = "Sınav";
            // 
            // lblFormType
            // 
            this.lblFormType.AutoSize = true;
            this.lblFormType.Location = new System.Drawing.Point(620, 9);
            this.lblFormType.Name = "lblFormType";
            // 
            // lblFormType
            // 
            this.lblFormType.AutoSize = true;
            this.lblFormType.Location = new System.Drawing.Point(620, 9);
            this.lblFormType.Name = "lblFormType";
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(620, 34);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(90, 25);
            this.btnStart.TabIndex = 2;
            this.btnStart.Text = "Başla";
            this.btnStart.UseVisualStyleBackColor = true;
            // 
            // btnFinish
            // 
            this.btnFinish.Enabled = false;
            this.btnFinish.Location = new System.Drawing.Point(716, 34);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(90, 25);
            this.btnFinish.TabIndex = 3;
            this.btnFinish.Text = "Bitir";
            this.btnFinish.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(812, 34);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 25);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Kapat";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // pbImage
            // 
            this.pbImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbImage.Location = new System.Drawing.Point(12, 68);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new System.Drawing.Size(290, 300);
            this.pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbImage.TabStop = false;
            // 
            // pbScannedImage
            // 
            this.pbScannedImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbScannedImage.Location = new System.Drawing.Point(316, 68);
            this.pbScannedImage.Name = "pbScannedImage";
            this.pbScannedImage.Size = new System.Drawing.Size(290, 300);
            this.pbScannedImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbScannedImage.TabStop = false;
            // 
            // lblFirstNameCaption
            // 
            this.lblFirstNameCaption.AutoSize = true;
            this.lblFirstNameCaption.Location = new System.Drawing.Point(620, 72);
            this.lblFirstNameCaption.Text = "Adı:";
            // 
            // lblStudentFirstName
            // 
            this.lblStudentFirstName.AutoSize = true;
            this.lblStudentFirstName.Location = new System.Drawing.Point(700, 72);
            this.lblStudentFirstName.Name = "lblStudentFirstName";
            // 
            // lblLastNameCaption
            // 
            this.lblLastNameCaption.AutoSize = true;
            this.lblLastNameCaption.Location = new System.Drawing.Point(620, 96);
            this.lblLastNameCaption.Text = "Soyadı:";
            // 
            // lblStudentLastName
            // 
            this.lblStudentLastName.AutoSize = true;
            this.lblStudentLastName.Location = new System.Drawing.Point(700, 96);
            this.lblStudentLastName.Name = "lblStudentLastName";
            // 
            // lblOtherFormInfo
            // 
            this.lblOtherFormInfo.AutoSize = true;
            this.lblOtherFormInfo.Location = new System.Drawing.Point(620, 120);
            this.lblOtherFormInfo.Name = "lblOtherFormInfo";
            // 
            // lblSuccessCaption
            // 
            this.lblSuccessCaption.AutoSize = true;
            this.lblSuccessCaption.Location = new System.Drawing.Point(620, 152);
            this.lblSuccessCaption.Text = "Doğru:";
            // 
            // lblSuccessCount
            // 
            this.lblSuccessCount.AutoSize = true;
            this.lblSuccessCount.Location = new System.Drawing.Point(700, 152);
            this.lblSuccessCount.Name = "lblSuccessCount";
            // 
            // lblFailCaption
            // 
            this.lblFailCaption.AutoSize = true;
            this.lblFailCaption.Location = new System.Drawing.Point(620, 176);
            this.lblFailCaption.Text = "Yanlış:";
            // 
            // lblFailCount
            // 
            this.lblFailCount.AutoSize = true;
            this.lblFailCount.Location = new System.Drawing.Point(700, 176);
            this.lblFailCount.Name = "lblFailCount";
            // 
            // lblEmptyCaption
            // 
            this.lblEmptyCaption.AutoSize = true;
            this.lblEmptyCaption.Location = new System.Drawing.Point(620, 200);
            this.lblEmptyCaption.Text = "Boş:";
            // 
            // lblEmptyCount
            // 
            this.lblEmptyCount.AutoSize = true;
            this.lblEmptyCount.Location = new System.Drawing.Point(700, 200);
            this.lblEmptyCount.Name = "lblEmptyCount";
            // 
            // lblNetCaption
            // 
            this.lblNetCaption.AutoSize = true;
            this.lblNetCaption.Location = new System.Drawing.Point(620, 224);
            this.lblNetCaption.Text = "Net:";
            // 
            // lblNetCount
            // 
            this.lblNetCount.AutoSize = true;
            this.lblNetCount.Location = new System.Drawing.Point(700, 224);
            this.lblNetCount.Name = "lblNetCount";
            // 
            // lblSuccessPercentageCaption
            // 
            this.lblSuccessPercentageCaption.AutoSize = true;
            this.lblSuccessPercentageCaption.Location = new System.Drawing.Point(620, 248);
            this.lblSuccessPercentageCaption.Text = "Başarı (%):";
            // 
            // lblSuccessPercentage
            // 
            this.lblSuccessPercentage.AutoSize = true;
            this.lblSuccessPercentage.Location = new System.Drawing.Point(700, 248);
            this.lblSuccessPercentage.Name = "lblSuccessPercentage";
            // 
            // lblScoreCaption
            // 
            this.lblScoreCaption.AutoSize = true;
            this.lblScoreCaption.Location = new System.Drawing.Point(620, 272);
            this.lblScoreCaption.Text = "Puan:";
            // 
            // lblScore
            // 
            this.lblScore.AutoSize = true;
            this.lblScore.Location = new System.Drawing.Point(700, 272);
            this.lblScore.Name = "lblScore";
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(12, 378);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1240, 170);
            // 
            // panel3
            // 
            this.panel3.Location = new System.Drawing.Point(12, 556);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1240, 200);
            // 
            // ScanForm
            // 
            this.ClientSize = new System.Drawing.Size(1264, 768);
            this.Controls.Add(this.lblExam);
            this.Controls.Add(this.lblFormType);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.pbImage);
            this.Controls.Add(this.pbScannedImage);
            this.Controls.Add(this.lblFirstNameCaption);
            this.Controls.Add(this.lblStudentFirstName);
            this.Controls.Add(this.lblLastNameCaption);
            this.Controls.Add(this.lblStudentLastName);
            this.Controls.Add(this.lblOtherFormInfo);
            this.Controls.Add(this.lblSuccessCaption);
            this.Controls.Add(this.lblSuccessCount);
            this.Controls.Add(this.lblFailCaption);
            this.Controls.Add(this.lblFailCount);
            this.Controls.Add(this.lblEmptyCaption);
            this.Controls.Add(this.lblEmptyCount);
            this.Controls.Add(this.lblNetCaption);
            this.Controls.Add(this.lblNetCount);
            this.Controls.Add(this.lblSuccessPercentageCaption);
            this.Controls.Add(this.lblSuccessPercentage);
            this.Controls.Add(this.lblScoreCaption);
            this.Controls.Add(this.lblScore);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ScanForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.ScanForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbScannedImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblExam;
        private System.Windows.Forms.Label lblFirstNameCaption;
        private System.Windows.Forms.Label lblLastNameCaption;
        private System.Windows.Forms.Label lblSuccessCaption;
        private System.Windows.Forms.Label lblFailCaption;
        private System.Windows.Forms.Label lblEmptyCaption;
        private System.Windows.Forms.Label lblNetCaption;
        private System.Windows.Forms.Label lblSuccessPercentageCaption;
        private System.Windows.Forms.Label lblScoreCaption;
    }
}
