namespace PelroNia.WinClient.Forms.Exam
{
    partial class frmNewExam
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
            this.lblExamType = new System.Windows.Forms.Label();
            this.cmbExamType = new System.Windows.Forms.ComboBox();
            this.lblLesson = new System.Windows.Forms.Label();
            this.cmbLesson = new System.Windows.Forms.ComboBox();
            this.lblExamName = new System.Windows.Forms.Label();
            this.txtExamName = new System.Windows.Forms.TextBox();
            this.cmbTrueFalseRate = new System.Windows.Forms.ComboBox();
            this.lblTrueFalseRate = new System.Windows.Forms.Label();
            this.cmbExamBookletTypeCount = new System.Windows.Forms.ComboBox();
            this.lblExamBookletTypeCount = new System.Windows.Forms.Label();
            this.lblAnswerKeyEntryType = new System.Windows.Forms.Label();
            this.cmbAnswerKeyEntryType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbFormTypes = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.rtbNote = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.grpAnswerKey = new System.Windows.Forms.GroupBox();
            this.btnScanFromFile = new System.Windows.Forms.Button();
            this.btnCam = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.tabForms = new System.Windows.Forms.TabControl();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.cbShared = new System.Windows.Forms.CheckBox();
            this.grpAnswerKey.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblExamType
            // 
            this.lblExamType.AutoSize = true;
            this.lblExamType.Location = new System.Drawing.Point(4, 45);
            this.lblExamType.Name = "lblExamType";
            this.lblExamType.Size = new System.Drawing.Size(73, 13);
            this.lblExamType.TabIndex = 20;
            this.lblExamType.Text = "SINAV TÜRÜ";
            // 
            // cmbExamType
            // 
            this.cmbExamType.DisplayMember = "Name";
            this.cmbExamType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExamType.FormattingEnabled = true;
            this.cmbExamType.Location = new System.Drawing.Point(197, 42);
            this.cmbExamType.Name = "cmbExamType";
            this.cmbExamType.Size = new System.Drawing.Size(333, 21);
            this.cmbExamType.TabIndex = 19;
            this.cmbExamType.ValueMember = "Id";
            this.cmbExamType.SelectedIndexChanged += new System.EventHandler(this.cmbExamType_SelectedIndexChanged);
            // 
            // lblLesson
            // 
            this.lblLesson.AutoSize = true;
            this.lblLesson.Location = new System.Drawing.Point(4, 81);
            this.lblLesson.Name = "lblLesson";
            this.lblLesson.Size = new System.Drawing.Size(37, 13);
            this.lblLesson.TabIndex = 22;
            this.lblLesson.Text = "DERS";
            // 
            // cmbLesson
            // 
            this.cmbLesson.DisplayMember = "Name";
            this.cmbLesson.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLesson.FormattingEnabled = true;
            this.cmbLesson.Location = new System.Drawing.Point(197, 78);
            this.cmbLesson.Name = "cmbLesson";
            this.cmbLesson.Size = new System.Drawing.Size(333, 21);
            this.cmbLesson.TabIndex = 21;
            this.cmbLesson.ValueMember = "Id";
            this.cmbLesson.SelectedIndexChanged += new System.EventHandler(this.cmbLesson_SelectedIndexChanged);
            // 
            // lblExamName
            // 
            this.lblExamName.AutoSize = true;
            this.lblExamName.Location = new System.Drawing.Point(4, 116);
            this.lblExamName.Name = "lblExamName";
            this.lblExamName.Size = new System.Drawing.Size(60, 13);
            this.lblExamName.TabIndex = 24;
            this.lblExamName.Text = "SINAV ADI";
            // 
            // txtExamName
            // 
            this.txtExamName.Location = new System.Drawing.Point(197, 113);
            this.txtExamName.Name = "txtExamName";
            this.txtExamName.Size = new System.Drawing.Size(333, 20);
            this.txtExamName.TabIndex = 23;
            this.txtExamName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtExamName_KeyPress);
            // 
            // cmbTrueFalseRate
            // 
            this.cmbTrueFalseRate.DisplayMember = "Value";
            this.cmbTrueFalseRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTrueFalseRate.FormattingEnabled = true;
            this.cmbTrueFalseRate.Location = new System.Drawing.Point(197, 149);
            this.cmbTrueFalseRate.Name = "cmbTrueFalseRate";
            this.cmbTrueFalseRate.Size = new System.Drawing.Size(333, 21);
            this.cmbTrueFalseRate.TabIndex = 26;
            this.cmbTrueFalseRate.ValueMember = "Key";
            // 
            // lblTrueFalseRate
            // 
            this.lblTrueFalseRate.AutoSize = true;
            this.lblTrueFalseRate.Location = new System.Drawing.Point(4, 152);
            this.lblTrueFalseRate.Name = "lblTrueFalseRate";
            this.lblTrueFalseRate.Size = new System.Drawing.Size(185, 13);
            this.lblTrueFalseRate.TabIndex = 25;
            this.lblTrueFalseRate.Text = "KAÇ YANLIŞ BİR DOĞRUYU SİLSİN";
            // 
            // cmbExamBookletTypeCount
            // 
            this.cmbExamBookletTypeCount.DisplayMember = "Name";
            this.cmbExamBookletTypeCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExamBookletTypeCount.FormattingEnabled = true;
            this.cmbExamBookletTypeCount.Location = new System.Drawing.Point(197, 227);
            this.cmbExamBookletTypeCount.Name = "cmbExamBookletTypeCount";
            this.cmbExamBookletTypeCount.Size = new System.Drawing.Size(333, 21);
            this.cmbExamBookletTypeCount.TabIndex = 28;
            this.cmbExamBookletTypeCount.ValueMember = "Id";
            this.cmbExamBookletTypeCount.SelectedIndexChanged += new System.EventHandler(this.cmbExamBookletTypeCount_SelectedIndexChanged);
            // 
            // lblExamBookletTypeCount
            // 
            this.lblExamBookletTypeCount.AutoSize = true;
            this.lblExamBookletTypeCount.Location = new System.Drawing.Point(4, 230);
            this.lblExamBookletTypeCount.Name = "lblExamBookletTypeCount";
            this.lblExamBookletTypeCount.Size = new System.Drawing.Size(91, 13);
            this.lblExamBookletTypeCount.TabIndex = 27;
            this.lblExamBookletTypeCount.Text = "KİTAPÇIK ADEDİ";
            // 
            // lblAnswerKeyEntryType
            // 
            this.lblAnswerKeyEntryType.AutoSize = true;
            this.lblAnswerKeyEntryType.Location = new System.Drawing.Point(4, 267);
            this.lblAnswerKeyEntryType.Name = "lblAnswerKeyEntryType";
            this.lblAnswerKeyEntryType.Size = new System.Drawing.Size(172, 13);
            this.lblAnswerKeyEntryType.TabIndex = 29;
            this.lblAnswerKeyEntryType.Text = "CEVAP ANAHTARI GİRME TÜRÜ";
            // 
            // cmbAnswerKeyEntryType
            // 
            this.cmbAnswerKeyEntryType.DisplayMember = "Name";
            this.cmbAnswerKeyEntryType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAnswerKeyEntryType.FormattingEnabled = true;
            this.cmbAnswerKeyEntryType.Location = new System.Drawing.Point(197, 264);
            this.cmbAnswerKeyEntryType.Name = "cmbAnswerKeyEntryType";
            this.cmbAnswerKeyEntryType.Size = new System.Drawing.Size(333, 21);
            this.cmbAnswerKeyEntryType.TabIndex = 30;
            this.cmbAnswerKeyEntryType.ValueMember = "Id";
            this.cmbAnswerKeyEntryType.SelectedIndexChanged += new System.EventHandler(this.cmbAnswerKeyEntryType_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 190);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(130, 13);
            this.label1.TabIndex = 31;
            this.label1.Text = "OPTİK FORM SEÇİMİNİZ";
            // 
            // cbFormTypes
            // 
            this.cbFormTypes.DisplayMember = "Name";
            this.cbFormTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFormTypes.FormattingEnabled = true;
            this.cbFormTypes.Location = new System.Drawing.Point(197, 187);
            this.cbFormTypes.Name = "cbFormTypes";
            this.cbFormTypes.Size = new System.Drawing.Size(333, 21);
            this.cbFormTypes.TabIndex = 32;
            this.cbFormTypes.ValueMember = "Id";
            this.cbFormTypes.SelectedIndexChanged += new System.EventHandler(this.cbFormTypes_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 294);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 33;
            this.label2.Text = "AÇIKLAMA";
            // 
            // rtbNote
            // 
            this.rtbNote.Location = new System.Drawing.Point(197, 291);
            this.rtbNote.Multiline = true;
            this.rtbNote.Name = "rtbNote";
            this.rtbNote.Size = new System.Drawing.Size(333, 67);
            this.rtbNote.TabIndex = 34;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(1105, 493);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(109, 34);
            this.btnSave.TabIndex = 35;
            this.btnSave.Text = "KAYDET";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // grpAnswerKey
            // 
            this.grpAnswerKey.Controls.Add(this.btnScanFromFile);
            this.grpAnswerKey.Controls.Add(this.btnCam);
            this.grpAnswerKey.Location = new System.Drawing.Point(12, 374);
            this.grpAnswerKey.Name = "grpAnswerKey";
            this.grpAnswerKey.Size = new System.Drawing.Size(1072, 153);
            this.grpAnswerKey.TabIndex = 36;
            this.grpAnswerKey.TabStop = false;
            this.grpAnswerKey.Text = "CEVAP ANAHTARI GİRİŞİ";
            // 
            // btnScanFromFile
            // 
            this.btnScanFromFile.Enabled = false;
            this.btnScanFromFile.Location = new System.Drawing.Point(148, 119);
            this.btnScanFromFile.Name = "btnScanFromFile";
            this.btnScanFromFile.Size = new System.Drawing.Size(162, 28);
            this.btnScanFromFile.TabIndex = 41;
            this.btnScanFromFile.Text = "Tarayıcıdan Oku";
            this.btnScanFromFile.UseVisualStyleBackColor = true;
            this.btnScanFromFile.Click += new System.EventHandler(this.btnScanFromFile_Click);
            // 
            // btnCam
            // 
            this.btnCam.Enabled = false;
            this.btnCam.Location = new System.Drawing.Point(6, 119);
            this.btnCam.Name = "btnCam";
            this.btnCam.Size = new System.Drawing.Size(126, 28);
            this.btnCam.TabIndex = 40;
            this.btnCam.Text = "Kameradan Oku";
            this.btnCam.UseVisualStyleBackColor = true;
            this.btnCam.Click += new System.EventHandler(this.btnCam_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Enabled = false;
            this.btnPrint.Location = new System.Drawing.Point(995, 334);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(219, 34);
            this.btnPrint.TabIndex = 36;
            this.btnPrint.Text = "FORM YAZDIR / PDF CIKTISI AL";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(558, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(151, 13);
            this.label3.TabIndex = 37;
            this.label3.Text = "SEÇİLEN OPTİK FORM (LAR)";
            // 
            // tabForms
            // 
            this.tabForms.Location = new System.Drawing.Point(561, 35);
            this.tabForms.Name = "tabForms";
            this.tabForms.SelectedIndex = 0;
            this.tabForms.Size = new System.Drawing.Size(653, 293);
            this.tabForms.TabIndex = 39;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(78, 13);
            this.label4.TabIndex = 40;
            this.label4.Text = "SINAV TARIHI";
            // 
            // dtpDate
            // 
            this.dtpDate.Location = new System.Drawing.Point(197, 9);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(333, 20);
            this.dtpDate.TabIndex = 41;
            // 
            // cbShared
            // 
            this.cbShared.AutoSize = true;
            this.cbShared.Location = new System.Drawing.Point(1105, 418);
            this.cbShared.Name = "cbShared";
            this.cbShared.Size = new System.Drawing.Size(82, 17);
            this.cbShared.TabIndex = 42;
            this.cbShared.Text = "Ortak Sinav";
            this.cbShared.UseVisualStyleBackColor = true;
            // 
            // frmNewExam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1234, 607);
            this.Controls.Add(this.cbShared);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tabForms);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.grpAnswerKey);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.rtbNote);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbFormTypes);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbAnswerKeyEntryType);
            this.Controls.Add(this.lblAnswerKeyEntryType);
            this.Controls.Add(this.cmbExamBookletTypeCount);
            this.Controls.Add(this.lblExamBookletTypeCount);
            this.Controls.Add(this.cmbTrueFalseRate);
            this.Controls.Add(this.lblTrueFalseRate);
            this.Controls.Add(this.lblExamName);
            this.Controls.Add(this.txtExamName);
            this.Controls.Add(this.lblLesson);
            this.Controls.Add(this.cmbLesson);
            this.Controls.Add(this.lblExamType);
            this.Controls.Add(this.cmbExamType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNewExam";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "YENİ SINAV";
            this.Load += new System.EventHandler(this.frmNewExam_Load);
            this.grpAnswerKey.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label lblExamType;
        internal System.Windows.Forms.ComboBox cmbExamType;
        private System.Windows.Forms.Label lblLesson;
        internal System.Windows.Forms.ComboBox cmbLesson;
        private System.Windows.Forms.Label lblExamName;
        internal System.Windows.Forms.TextBox txtExamName;
        internal System.Windows.Forms.ComboBox cmbTrueFalseRate;
        private System.Windows.Forms.Label lblTrueFalseRate;
        internal System.Windows.Forms.ComboBox cmbExamBookletTypeCount;
        private System.Windows.Forms.Label lblExamBookletTypeCount;
        private System.Windows.Forms.Label lblAnswerKeyEntryType;
        internal System.Windows.Forms.ComboBox cmbAnswerKeyEntryType;
        private System.Windows.Forms.Label label1;
        internal System.Windows.Forms.ComboBox cbFormTypes;
        private System.Windows.Forms.Label label2;
        internal System.Windows.Forms.TextBox rtbNote;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox grpAnswerKey;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabControl tabForms;
        private System.Windows.Forms.Button btnCam;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Button btnScanFromFile;
        private System.Windows.Forms.CheckBox cbShared;
    }
}
