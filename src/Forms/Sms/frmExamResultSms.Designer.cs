namespace PelroNia.WinClient.Forms.Sms
{
    partial class frmExamResultSms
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
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblExam = new System.Windows.Forms.Label();
            this.cbExam = new System.Windows.Forms.ComboBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.cbTitle = new System.Windows.Forms.ComboBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.pnlTemplate = new System.Windows.Forms.Panel();
            this.txtTemplate = new System.Windows.Forms.TextBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.dgvSms = new System.Windows.Forms.DataGridView();
            this.colSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colStudentNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFirstName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLastName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colContactType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPhone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlTop.SuspendLayout();
            this.pnlTemplate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSms)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblExam);
            this.pnlTop.Controls.Add(this.cbExam);
            this.pnlTop.Controls.Add(this.lblTitle);
            this.pnlTop.Controls.Add(this.cbTitle);
            this.pnlTop.Controls.Add(this.btnSend);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(900, 44);
            // 
            // lblExam
            // 
            this.lblExam.AutoSize = true;
            this.lblExam.Location = new System.Drawing.Point(8, 15);
            this.lblExam.Name = "lblExam";
            this.lblExam.Text = "Sınav";
            // 
            // cbExam
            // 
            this.cbExam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbExam.Location = new System.Drawing.Point(56, 12);
            this.cbExam.Name = "cbExam";
            this.cbExam.Size = new System.Drawing.Size(420, 21);
            this.cbExam.TabIndex = 0;
            this.cbExam.SelectedIndexChanged += new System.EventHandler(this.cbExam_SelectedIndexChanged);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(490, 15);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "Başlık";
            // 
            // cbTitle
            // 
            this.cbTitle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTitle.Location = new System.Drawing.Point(540, 12);
            this.cbTitle.Name = "cbTitle";
            this.cbTitle.Size = new System.Drawing.Size(140, 21);
            this.cbTitle.TabIndex = 1;
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(692, 8);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(100, 28);
            this.btnSend.TabIndex = 2;
            this.btnSend.Text = "Gönder";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // pnlTemplate
            // 
            this.pnlTemplate.Controls.Add(this.txtTemplate);
            this.pnlTemplate.Controls.Add(this.lblInfo);
            this.pnlTemplate.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTemplate.Name = "pnlTemplate";
            this.pnlTemplate.Size = new System.Drawing.Size(900, 96);
            // 
            // txtTemplate
            // 
            this.txtTemplate.Location = new System.Drawing.Point(8, 4);
            this.txtTemplate.Multiline = true;
            this.txtTemplate.Name = "txtTemplate";
            this.txtTemplate.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTemplate.Size = new System.Drawing.Size(560, 86);
            this.txtTemplate.TabIndex = 3;
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(576, 4);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(316, 86);
            // 
            // dgvSms
            // 
            this.dgvSms.AllowUserToAddRows = false;
            this.dgvSms.AllowUserToDeleteRows = false;
            this.dgvSms.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSms.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelect,
            this.colStudentNumber,
            this.colFirstName,
            this.colLastName,
            this.colContactType,
            this.colPhone});
            this.dgvSms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSms.Name = "dgvSms";
            this.dgvSms.RowHeadersVisible = false;
            this.dgvSms.TabIndex = 4;
            // 
            // colSelect
            // 
            this.colSelect.DataPropertyName = "Select";
            this.colSelect.FillWeight = 8F;
            this.colSelect.HeaderText = "SEÇ";
            this.colSelect.Name = "colSelect";
            // 
            // colStudentNumber
            // 
            this.colStudentNumber.DataPropertyName = "StudentNumber";
            this.colStudentNumber.FillWeight = 15F;
            this.colStudentNumber.HeaderText = "ÖĞRENCİ NO";
            this.colStudentNumber.Name = "colStudentNumber";
            this.colStudentNumber.ReadOnly = true;
            // 
            // colFirstName
            // 
            this.colFirstName.DataPropertyName = "StudentFirstName";
            this.colFirstName.FillWeight = 22F;
            this.colFirstName.HeaderText = "ADI";
            this.colFirstName.Name = "colFirstName";
            this.colFirstName.ReadOnly = true;
            // 
            // colLastName
            // 
            this.colLastName.DataPropertyName = "StudentLastName";
            this.colLastName.FillWeight = 22F;
            this.colLastName.HeaderText = "SOYADI";
            this.colLastName.Name = "colLastName";
            this.colLastName.ReadOnly = true;
            // 
            // colContactType
            // 
            this.colContactType.DataPropertyName = "ContactType";
            this.colContactType.FillWeight = 15F;
            this.colContactType.HeaderText = "YAKINLIK";
            this.colContactType.Name = "colContactType";
            this.colContactType.ReadOnly = true;
            // 
            // colPhone
            // 
            this.colPhone.DataPropertyName = "Phone";
            this.colPhone.FillWeight = 18F;
            this.colPhone.HeaderText = "TELEFON";
            this.colPhone.Name = "colPhone";
            this.colPhone.ReadOnly = true;
            // 
            // frmExamResultSms
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 550);
            this.Controls.Add(this.dgvSms);
            this.Controls.Add(this.pnlTemplate);
            this.Controls.Add(this.pnlTop);
            this.Name = "frmExamResultSms";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sınav Sonucu SMS";
            this.Load += new System.EventHandler(this.frmExamResultSms_Load);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlTemplate.ResumeLayout(false);
            this.pnlTemplate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSms)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblExam;
        private System.Windows.Forms.ComboBox cbExam;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.ComboBox cbTitle;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Panel pnlTemplate;
        private System.Windows.Forms.TextBox txtTemplate;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.DataGridView dgvSms;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStudentNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFirstName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLastName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colContactType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPhone;
    }
}
