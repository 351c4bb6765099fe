namespace PelroNia.WinClient.Forms.Student
{
    partial class ucStudents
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
            this.btnNew = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.cmbClassroom = new System.Windows.Forms.ComboBox();
            this.btnStudentList = new System.Windows.Forms.Button();
            this.btnMigrate = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dgvStudents = new System.Windows.Forms.DataGridView();
            this.colStudentNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFirstName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLastName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colClassroom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMotherPhone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFatherPhone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlContacts = new System.Windows.Forms.Panel();
            this.lblContacts = new System.Windows.Forms.Label();
            this.btnAssignSmsGroup = new System.Windows.Forms.Button();
            this.dgvContacts = new System.Windows.Forms.DataGridView();
            this.colSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colContactFirstName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colContactLastName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPhone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colContactType = new PelroNia.WinClient.Controls.DataGridViewValueComboBoxColumn();
            this.colLabels = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStudents)).BeginInit();
            this.pnlContacts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvContacts)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnNew);
            this.pnlButtons.Controls.Add(this.btnEdit);
            this.pnlButtons.Controls.Add(this.btnDelete);
            this.pnlButtons.Controls.Add(this.cmbClassroom);
            this.pnlButtons.Controls.Add(this.btnStudentList);
            this.pnlButtons.Controls.Add(this.btnMigrate);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(900, 36);
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(6, 6);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(90, 24);
            this.btnNew.Text = "Yeni";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(102, 6);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(90, 24);
            this.btnEdit.Text = "Düzenle";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(198, 6);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(90, 24);
            this.btnDelete.Text = "Sil";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // cmbClassroom
            // 
            this.cmbClassroom.DisplayMember = "FullName";
            this.cmbClassroom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClassroom.Location = new System.Drawing.Point(426, 7);
            this.cmbClassroom.Name = "cmbClassroom";
            this.cmbClassroom.Size = new System.Drawing.Size(90, 21);
            // 
            // btnStudentList
            // 
            this.btnStudentList.Location = new System.Drawing.Point(522, 6);
            this.btnStudentList.Name = "btnStudentList";
            this.btnStudentList.Size = new System.Drawing.Size(90, 24);
            this.btnStudentList.Text = "Sınıf Listesi";
            this.btnStudentList.Click += new System.EventHandler(this.btnStudentList_Click);
            // 
            // btnMigrate
            // 
            this.btnMigrate.Location = new System.Drawing.Point(636, 6);
            this.btnMigrate.Name = "btnMigrate";
            this.btnMigrate.Size = new System.Drawing.Size(140, 24);
            this.btnMigrate.Text = "Eski Yedekten Aktar";
            this.btnMigrate.Visible = false;
            this.btnMigrate.Click += new System.EventHandler(this.btnMigrate_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.dgvStudents);
            this.splitContainer1.Panel2.Controls.Add(this.dgvContacts);
            this.splitContainer1.Panel2.Controls.Add(this.pnlContacts);
            this.splitContainer1.Size = new System.Drawing.Size(900, 524);
            this.splitContainer1.SplitterDistance = 280;
            // 
            // dgvStudents
            // 
            this.dgvStudents.AllowUserToAddRows = false;
            this.dgvStudents.AllowUserToDeleteRows = false;
            this.dgvStudents.AutoGenerateColumns = false;
            this.dgvStudents.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvStudents.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colStudentNumber,
            this.colFirstName,
            this.colLastName,
            this.colClassroom,
            this.colMotherPhone,
            this.colFatherPhone});
            this.dgvStudents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvStudents.MultiSelect = false;
            this.dgvStudents.Name = "dgvStudents";
            this.dgvStudents.ReadOnly = true;
            this.dgvStudents.RowHeadersVisible = false;
            this.dgvStudents.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // colStudentNumber
            // 
            this.colStudentNumber.DataPropertyName = "StudentNumber";
            this.colStudentNumber.HeaderText = "Öğrenci No";
            this.colStudentNumber.Name = "colStudentNumber";
            // 
            // colFirstName
            // 
            this.colFirstName.DataPropertyName = "FirstName";
            this.colFirstName.HeaderText = "Adı";
            this.colFirstName.Name = "colFirstName";
            // 
            // colLastName
            // 
            this.colLastName.DataPropertyName = "LastName";
            this.colLastName.HeaderText = "Soyadı";
            this.colLastName.Name = "colLastName";
            // 
            // colClassroom
            // 
            this.colClassroom.DataPropertyName = "Classroom";
            this.colClassroom.HeaderText = "Sınıf";
            this.colClassroom.Name = "colClassroom";
            // 
            // colMotherPhone
            // 
            this.colMotherPhone.DataPropertyName = "MotherPhone";
            this.colMotherPhone.HeaderText = "Anne Tel.";
            this.colMotherPhone.Name = "colMotherPhone";
            // 
            // colFatherPhone
            // 
            this.colFatherPhone.DataPropertyName = "FatherPhone";
            this.colFatherPhone.HeaderText = "Baba Tel.";
            this.colFatherPhone.Name = "colFatherPhone";
            // 
            // pnlContacts
            // 
            this.pnlContacts.Controls.Add(this.lblContacts);
            this.pnlContacts.Controls.Add(this.btnAssignSmsGroup);
            this.pnlContacts.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlContacts.Name = "pnlContacts";
            this.pnlContacts.Size = new System.Drawing.Size(900, 34);
            // 
            // lblContacts
            // 
            this.lblContacts.AutoSize = true;
            this.lblContacts.Location = new System.Drawing.Point(6, 11);
            this.lblContacts.Name = "lblContacts";
            this.lblContacts.Text = "VELİLER";
            // 
            // btnAssignSmsGroup
            // 
            this.btnAssignSmsGroup.Location = new System.Drawing.Point(102, 5);
            this.btnAssignSmsGroup.Name = "btnAssignSmsGroup";
            this.btnAssignSmsGroup.Size = new System.Drawing.Size(186, 24);
            this.btnAssignSmsGroup.Text = "Seçilenlere SMS Grubu Ata";
            this.btnAssignSmsGroup.Click += new System.EventHandler(this.btnAssignSmsGroup_Click);
            // 
            // dgvContacts
            // 
            this.dgvContacts.AllowUserToAddRows = false;
            this.dgvContacts.AllowUserToDeleteRows = false;
            this.dgvContacts.AutoGenerateColumns = false;
            this.dgvContacts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvContacts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelect,
            this.colContactFirstName,
            this.colContactLastName,
            this.colPhone,
            this.colContactType,
            this.colLabels});
            this.dgvContacts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvContacts.Name = "dgvContacts";
            this.dgvContacts.RowHeadersVisible = false;
            // 
            // colSelect
            // 
            this.colSelect.DataPropertyName = "Select";
            this.colSelect.FillWeight = 30F;
            this.colSelect.HeaderCell = new PelroNia.WinClient.Controls.DatagridViewCheckBoxHeaderCell();
            this.colSelect.Name = "colSelect";
            // 
            // colContactFirstName
            // 
            this.colContactFirstName.DataPropertyName = "FirstName";
            this.colContactFirstName.HeaderText = "Adı";
            this.colContactFirstName.Name = "colContactFirstName";
            this.colContactFirstName.ReadOnly = true;
            // 
            // colContactLastName
            // 
            this.colContactLastName.DataPropertyName = "LastName";
            this.colContactLastName.HeaderText = "Soyadı";
            this.colContactLastName.Name = "colContactLastName";
            this.colContactLastName.ReadOnly = true;
            // 
            // colPhone
            // 
            this.colPhone.DataPropertyName = "Phone";
            this.colPhone.HeaderText = "Telefon";
            this.colPhone.Name = "colPhone";
            this.colPhone.ReadOnly = true;
            // 
            // colContactType
            // 
            this.colContactType.DataPropertyName = "ContactType";
            this.colContactType.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colContactType.HeaderText = "Türü";
            this.colContactType.Name = "colContactType";
            this.colContactType.ReadOnly = true;
            // 
            // colLabels
            // 
            this.colLabels.DataPropertyName = "Labels";
            this.colLabels.FillWeight = 200F;
            this.colLabels.HeaderText = "SMS Grupları";
            this.colLabels.Name = "colLabels";
            this.colLabels.ReadOnly = true;
            // 
            // ucStudents
            // 
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.pnlButtons);
            this.Name = "ucStudents";
            this.Size = new System.Drawing.Size(900, 560);
            this.Load += new System.EventHandler(this.ucStudents_Load);
            this.pnlButtons.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvStudents)).EndInit();
            this.pnlContacts.ResumeLayout(false);
            this.pnlContacts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvContacts)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.ComboBox cmbClassroom;
        private System.Windows.Forms.Button btnStudentList;
        private System.Windows.Forms.Button btnMigrate;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView dgvStudents;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStudentNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFirstName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLastName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colClassroom;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMotherPhone;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFatherPhone;
        private System.Windows.Forms.Panel pnlContacts;
        private System.Windows.Forms.Label lblContacts;
        private System.Windows.Forms.Button btnAssignSmsGroup;
        private System.Windows.Forms.DataGridView dgvContacts;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn colContactFirstName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colContactLastName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPhone;
        private System.Windows.Forms.DataGridViewComboBoxColumn colContactType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLabels;
    }
}
