namespace PelroNia.WinClient.Forms.Sms
{
    partial class ucSms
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnESchoolImport = new System.Windows.Forms.Button();
            this.btnAbsenceSms = new System.Windows.Forms.Button();
            this.btnExamResultSms = new System.Windows.Forms.Button();
            this.dgvSms = new System.Windows.Forms.DataGridView();
            this.colDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPhone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSubject = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBody = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCredit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSms)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnExamResultSms);
            this.pnlButtons.Controls.Add(this.btnAbsenceSms);
            this.pnlButtons.Controls.Add(this.btnESchoolImport);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(900, 44);
            this.pnlButtons.TabIndex = 0;
            // 
            // btnESchoolImport
            // 
            this.btnESchoolImport.Location = new System.Drawing.Point(8, 8);
            this.btnESchoolImport.Name = "btnESchoolImport";
            this.btnESchoolImport.Size = new System.Drawing.Size(160, 28);
            this.btnESchoolImport.TabIndex = 0;
            this.btnESchoolImport.Text = "E-Okul'dan Öğrenci Aktar";
            this.btnESchoolImport.UseVisualStyleBackColor = true;
            this.btnESchoolImport.Click += new System.EventHandler(this.btnESchoolImport_Click);
            // 
            // btnAbsenceSms
            // 
            this.btnAbsenceSms.Location = new System.Drawing.Point(174, 8);
            this.btnAbsenceSms.Name = "btnAbsenceSms";
            this.btnAbsenceSms.Size = new System.Drawing.Size(160, 28);
            this.btnAbsenceSms.TabIndex = 1;
            this.btnAbsenceSms.Text = "Devamsızlık SMS";
            this.btnAbsenceSms.UseVisualStyleBackColor = true;
            this.btnAbsenceSms.Click += new System.EventHandler(this.btnAbsenceSms_Click);
            // 
            // btnExamResultSms
            // 
            this.btnExamResultSms.Location = new System.Drawing.Point(340, 8);
            this.btnExamResultSms.Name = "btnExamResultSms";
            this.btnExamResultSms.Size = new System.Drawing.Size(160, 28);
            this.btnExamResultSms.TabIndex = 2;
            this.btnExamResultSms.Text = "Sınav Sonucu SMS";
            this.btnExamResultSms.UseVisualStyleBackColor = true;
            this.btnExamResultSms.Click += new System.EventHandler(this.btnExamResultSms_Click);
            // 
            // dgvSms
            // 
            this.dgvSms.AllowUserToAddRows = false;
            this.dgvSms.AllowUserToDeleteRows = false;
            this.dgvSms.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSms.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDate,
            this.colPhone,
            this.colSubject,
            this.colBody,
            this.colCredit,
            this.colStatus});
            this.dgvSms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSms.Name = "dgvSms";
            this.dgvSms.ReadOnly = true;
            this.dgvSms.RowHeadersVisible = false;
            this.dgvSms.TabIndex = 3;
            // 
            // colDate
            // 
            this.colDate.DataPropertyName = "CreatedOnDateTimeUtc";
            this.colDate.FillWeight = 15F;
            this.colDate.HeaderText = "TARİH";
            this.colDate.Name = "colDate";
            // 
            // colPhone
            // 
            this.colPhone.DataPropertyName = "Phone";
            this.colPhone.FillWeight = 12F;
            this.colPhone.HeaderText = "TELEFON";
            this.colPhone.Name = "colPhone";
            // 
            // colSubject
            // 
            this.colSubject.DataPropertyName = "Subject";
            this.colSubject.FillWeight = 12F;
            this.colSubject.HeaderText = "BAŞLIK";
            this.colSubject.Name = "colSubject";
            // 
            // colBody
            // 
            this.colBody.DataPropertyName = "Body";
            this.colBody.FillWeight = 45F;
            this.colBody.HeaderText = "MESAJ";
            this.colBody.Name = "colBody";
            // 
            // colCredit
            // 
            this.colCredit.DataPropertyName = "Credit";
            this.colCredit.FillWeight = 6F;
            this.colCredit.HeaderText = "KREDİ";
            this.colCredit.Name = "colCredit";
            // 
            // colStatus
            // 
            this.colStatus.DataPropertyName = "Status";
            this.colStatus.FillWeight = 10F;
            this.colStatus.HeaderText = "DURUM";
            this.colStatus.Name = "colStatus";
            // 
            // ucSms
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvSms);
            this.Controls.Add(this.pnlButtons);
            this.Name = "ucSms";
            this.Size = new System.Drawing.Size(900, 500);
            this.Load += new System.EventHandler(this.ucSms_Load);
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSms)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnESchoolImport;
        private System.Windows.Forms.Button btnAbsenceSms;
        private System.Windows.Forms.Button btnExamResultSms;
        private System.Windows.Forms.DataGridView dgvSms;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPhone;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSubject;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBody;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCredit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
    }
}
