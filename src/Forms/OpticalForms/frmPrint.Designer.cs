namespace PelroNia.WinClient.Forms.OpticalForms
{
    partial class frmPrint
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtExamName = new System.Windows.Forms.TextBox();
            this.lblExam = new System.Windows.Forms.Label();
            this.cmbClassName = new System.Windows.Forms.ComboBox();
            this.lblClass = new System.Windows.Forms.Label();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chFilled = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.txtTitle2 = new System.Windows.Forms.TextBox();
            this.txtTitle1 = new System.Windows.Forms.TextBox();
            this.txtCourse = new System.Windows.Forms.TextBox();
            this.cbPdf = new System.Windows.Forms.CheckBox();
            this.lblStudentCount = new System.Windows.Forms.Label();
            this.txtStudentCount = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.cbForms = new System.Windows.Forms.CheckedListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblTitle2 = new System.Windows.Forms.Label();
            this.lblTitle1 = new System.Windows.Forms.Label();
            this.lblCourseName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtExamName
            // 
            this.txtExamName.Location = new System.Drawing.Point(19, 271);
            this.txtExamName.Name = "txtExamName";
            this.txtExamName.Size = new System.Drawing.Size(459, 20);
            this.txtExamName.TabIndex = 67;
            this.toolTip1.SetToolTip(this.txtExamName, "Karakter sınırlaması.");
            // 
            // lblExam
            // 
            this.lblExam.AutoSize = true;
            this.lblExam.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblExam.Location = new System.Drawing.Point(16, 255);
            this.lblExam.Name = "lblExam";
            this.lblExam.Size = new System.Drawing.Size(99, 13);
            this.lblExam.TabIndex = 66;
            this.lblExam.Text = "TEST / SINAV ADI";
            // 
            // cmbClassName
            // 
            this.cmbClassName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClassName.FormattingEnabled = true;
            this.cmbClassName.Location = new System.Drawing.Point(19, 221);
            this.cmbClassName.Name = "cmbClassName";
            this.cmbClassName.Size = new System.Drawing.Size(342, 21);
            this.cmbClassName.TabIndex = 65;
            // 
            // lblClass
            // 
            this.lblClass.AutoSize = true;
            this.lblClass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblClass.Location = new System.Drawing.Point(16, 205);
            this.lblClass.Name = "lblClass";
            this.lblClass.Size = new System.Drawing.Size(44, 13);
            this.lblClass.TabIndex = 64;
            this.lblClass.Text = "SINIF(*)";
            // 
            // btnPrint
            // 
            this.btnPrint.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnPrint.Image = global::PelroNia.WinClient.Properties.Resources.print;
            this.btnPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrint.Location = new System.Drawing.Point(293, 447);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(81, 23);
            this.btnPrint.TabIndex = 63;
            this.btnPrint.Text = "Yazdır";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(397, 447);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(81, 23);
            this.btnCancel.TabIndex = 62;
            this.btnCancel.Text = "İptal";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chFilled
            // 
            this.chFilled.AutoSize = true;
            this.chFilled.Location = new System.Drawing.Point(19, 177);
            this.chFilled.Name = "chFilled";
            this.chFilled.Size = new System.Drawing.Size(319, 17);
            this.chFilled.TabIndex = 61;
            this.chFilled.Text = "Form Öğrenci No,Ad Soyad ve Sınıf bilgileri dolu halde basılsın.";
            this.chFilled.UseVisualStyleBackColor = true;
            this.chFilled.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // txtTitle2
            // 
            this.txtTitle2.Location = new System.Drawing.Point(19, 409);
            this.txtTitle2.Name = "txtTitle2";
            this.txtTitle2.Size = new System.Drawing.Size(459, 20);
            this.txtTitle2.TabIndex = 79;
            this.toolTip1.SetToolTip(this.txtTitle2, "Karakter sınırlaması.");
            this.txtTitle2.Visible = false;
            // 
            // txtTitle1
            // 
            this.txtTitle1.Location = new System.Drawing.Point(19, 362);
            this.txtTitle1.Name = "txtTitle1";
            this.txtTitle1.Size = new System.Drawing.Size(459, 20);
            this.txtTitle1.TabIndex = 77;
            this.toolTip1.SetToolTip(this.txtTitle1, "Karakter sınırlaması.");
            this.txtTitle1.Visible = false;
            // 
            // txtCourse
            // 
            this.txtCourse.Location = new System.Drawing.Point(19, 318);
            this.txtCourse.Name = "txtCourse";
            this.txtCourse.Size = new System.Drawing.Size(459, 20);
            this.txtCourse.TabIndex = 76;
            this.toolTip1.SetToolTip(this.txtCourse, "Karakter sınırlaması.");
            this.txtCourse.Visible = false;
            // 
            // cbPdf
            // 
            this.cbPdf.AutoSize = true;
            this.cbPdf.Location = new System.Drawing.Point(19, 154);
            this.cbPdf.Name = "cbPdf";
            this.cbPdf.Size = new System.Drawing.Size(89, 17);
            this.cbPdf.TabIndex = 72;
            this.cbPdf.Text = "PDF Çıktısı Al";
            this.cbPdf.UseVisualStyleBackColor = true;
            this.cbPdf.CheckedChanged += new System.EventHandler(this.cbPdf_CheckedChanged);
            // 
            // lblStudentCount
            // 
            this.lblStudentCount.AutoSize = true;
            this.lblStudentCount.Location = new System.Drawing.Point(15, 452);
            this.lblStudentCount.Name = "lblStudentCount";
            this.lblStudentCount.Size = new System.Drawing.Size(74, 13);
            this.lblStudentCount.TabIndex = 71;
            this.lblStudentCount.Text = "Öğrenci Sayısı";
            // 
            // txtStudentCount
            // 
            this.txtStudentCount.Location = new System.Drawing.Point(95, 450);
            this.txtStudentCount.Name = "txtStudentCount";
            this.txtStudentCount.Size = new System.Drawing.Size(53, 20);
            this.txtStudentCount.TabIndex = 70;
            this.txtStudentCount.Text = "1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 99);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 69;
            this.label1.Text = "YAZICI(*)";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(15, 115);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(342, 21);
            this.comboBox1.TabIndex = 68;
            // 
            // cbForms
            // 
            this.cbForms.FormattingEnabled = true;
            this.cbForms.Location = new System.Drawing.Point(15, 35);
            this.cbForms.Name = "cbForms";
            this.cbForms.Size = new System.Drawing.Size(342, 49);
            this.cbForms.TabIndex = 73;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(139, 13);
            this.label2.TabIndex = 74;
            this.label2.Text = "YAZDIRILACAK FORMLAR";
            // 
            // lblTitle2
            // 
            this.lblTitle2.AutoSize = true;
            this.lblTitle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblTitle2.Location = new System.Drawing.Point(19, 393);
            this.lblTitle2.Name = "lblTitle2";
            this.lblTitle2.Size = new System.Drawing.Size(91, 13);
            this.lblTitle2.TabIndex = 80;
            this.lblTitle2.Text = "BASLIK 2. SATIR";
            this.lblTitle2.Visible = false;
            // 
            // lblTitle1
            // 
            this.lblTitle1.AutoSize = true;
            this.lblTitle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblTitle1.Location = new System.Drawing.Point(19, 346);
            this.lblTitle1.Name = "lblTitle1";
            this.lblTitle1.Size = new System.Drawing.Size(91, 13);
            this.lblTitle1.TabIndex = 78;
            this.lblTitle1.Text = "BASLIK 1. SATIR";
            this.lblTitle1.Visible = false;
            // 
            // lblCourseName
            // 
            this.lblCourseName.AutoSize = true;
            this.lblCourseName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblCourseName.Location = new System.Drawing.Point(16, 302);
            this.lblCourseName.Name = "lblCourseName";
            this.lblCourseName.Size = new System.Drawing.Size(74, 13);
            this.lblCourseName.TabIndex = 75;
            this.lblCourseName.Text = "KURSUN ADI";
            this.lblCourseName.Visible = false;
            // 
            // frmPrint
            // 
            this.AcceptButton = this.btnPrint;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(503, 485);
            this.ControlBox = false;
            this.Controls.Add(this.lblTitle2);
            this.Controls.Add(this.txtTitle2);
            this.Controls.Add(this.lblTitle1);
            this.Controls.Add(this.txtTitle1);
            this.Controls.Add(this.txtCourse);
            this.Controls.Add(this.lblCourseName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbForms);
            this.Controls.Add(this.cbPdf);
            this.Controls.Add(this.lblStudentCount);
            this.Controls.Add(this.txtStudentCount);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.txtExamName);
            this.Controls.Add(this.lblExam);
            this.Controls.Add(this.cmbClassName);
            this.Controls.Add(this.lblClass);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.chFilled);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmPrint";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FORM YAZDIR";
            this.Load += new System.EventHandler(this.frmPrint_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.TextBox txtExamName;
        private System.Windows.Forms.ToolTip toolTip1;
        public System.Windows.Forms.Label lblExam;
        public System.Windows.Forms.ComboBox cmbClassName;
        public System.Windows.Forms.Label lblClass;
        public System.Windows.Forms.Button btnPrint;
        public System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.CheckBox chFilled;
        private System.Windows.Forms.CheckBox cbPdf;
        public System.Windows.Forms.Label lblStudentCount;
        public System.Windows.Forms.TextBox txtStudentCount;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.CheckedListBox cbForms;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label lblTitle2;
        public System.Windows.Forms.TextBox txtTitle2;
        public System.Windows.Forms.Label lblTitle1;
        public System.Windows.Forms.TextBox txtTitle1;
        public System.Windows.Forms.TextBox txtCourse;
        public System.Windows.Forms.Label lblCourseName;
    }
}
