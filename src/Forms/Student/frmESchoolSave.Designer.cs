using System.Windows.Forms;

namespace PelroNia.WinClient.Forms.Student
{
    partial class frmESchoolSave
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
            this.dgStudents = new DataGridView();
            this.cellId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cellName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cellSurname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cellStudentNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cellFatherPhone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cellMotherPhone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cellNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgStudents)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgStudents
            // 
            this.dgStudents.AllowUserToAddRows = false;
            this.dgStudents.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgStudents.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cellId,
            this.cellName,
            this.cellSurname,
            this.cellStudentNumber,
            this.cellFatherPhone,
            this.cellMotherPhone,
            this.cellNote});

            this.dgStudents.Dock = DockStyle.Fill;

            this.dgStudents.Location = new System.Drawing.Point(3, 33);
            this.dgStudents.Name = "dgStudents";
            this.dgStudents.Size = new System.Drawing.Size(1199, 519);
            this.dgStudents.TabIndex = 0;
            this.dgStudents.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dgStudents_ColumnHeaderMouseClick);
            this.dgStudents.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgStudents_KeyUp);
            // 
            // cellId
            // 
            this.cellId.DataPropertyName = "IdentityNo";
            this.cellId.HeaderText = "TC Kimlik No";
            this.cellId.Name = "cellId";
            this.cellId.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.cellId.Width = 120;
            // 
            // cellName
            // 
            this.cellName.DataPropertyName = "Name";
            this.cellName.HeaderText = "İsim";
            this.cellName.Name = "cellName";
            this.cellName.Width = 150;
            // 
            // cellSurname
            // 
            this.cellSurname.DataPropertyName = "Surname";
            this.cellSurname.HeaderText = "Soyisim";
            this.cellSurname.Name = "cellSurname";
            // 
            // cellStudentNumber
            // 
            this.cellStudentNumber.DataPropertyName = "StudentNumber";
            this.cellStudentNumber.HeaderText = "Öğrenci No";
            this.cellStudentNumber.Name = "cellStudentNumber";
            // 
            // cellFatherPhone
            // 
            this.cellFatherPhone.DataPropertyName = "FatherPhone";
            this.cellFatherPhone.HeaderText = "Baba Tel";
            this.cellFatherPhone.Name = "cellFatherPhone";
            this.cellFatherPhone.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // cellMotherPhone
            // 
            this.cellMotherPhone.DataPropertyName = "MotherPhone";
            this.cellMotherPhone.HeaderText = "Anne Tel";
            this.cellMotherPhone.Name = "cellMotherPhone";
            this.cellMotherPhone.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // cellNote
            // 
            this.cellNote.HeaderText = "Notlar";
            this.cellNote.Name = "cellNote";
            this.cellNote.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.cellNote.Width = 250;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.dgStudents, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnSave, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1205, 555);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(3, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Kaydet";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // frmESchoolSave
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1205, 555);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmESchoolSave";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "E-Okul\'dan Aktar";
            ((System.ComponentModel.ISupportInitialize)(this.dgStudents)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DataGridView dgStudents;
        private DataGridViewTextBoxColumn cellId;
        private DataGridViewTextBoxColumn cellName;
        private DataGridViewTextBoxColumn cellSurname;
        private DataGridViewTextBoxColumn cellStudentNumber;
        private DataGridViewTextBoxColumn cellFatherPhone;
        private DataGridViewTextBoxColumn cellMotherPhone;
        private DataGridViewTextBoxColumn cellNote;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnSave;
    }
}
