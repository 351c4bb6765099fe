namespace PelroNia.WinClient.Forms.Student
{
    partial class frmNewStudent
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtNote = new System.Windows.Forms.TextBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.gvContact = new System.Windows.Forms.DataGridView();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Phone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.type = new PelroNia.WinClient.Controls.DataGridViewValueComboBoxColumn();
            this.Delete = new System.Windows.Forms.DataGridViewButtonColumn();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtcmbClass = new System.Windows.Forms.ComboBox();
            this.txtStudentNumber = new System.Windows.Forms.TextBox();
            this.txtStudentSurname = new System.Windows.Forms.TextBox();
            this.txtStudentName = new System.Windows.Forms.TextBox();
            this.lblStudentNumber = new System.Windows.Forms.Label();
            this.lblClass = new System.Windows.Forms.Label();
            this.lblStudentSurname = new System.Windows.Forms.Label();
            this.lblStudentName = new System.Windows.Forms.Label();
            this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.btnNewClass = new System.Windows.Forms.Button();
            this.txtCitizenshipIdentity = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gvContact)).BeginInit();
            this.SuspendLayout();
            // 
            // txtNote
            // 
            this.txtNote.Location = new System.Drawing.Point(21, 518);
            this.txtNote.Multiline = true;
            this.txtNote.Name = "txtNote";
            this.txtNote.Size = new System.Drawing.Size(463, 41);
            this.txtNote.TabIndex = 128;
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblNote.Location = new System.Drawing.Point(21, 502);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(51, 13);
            this.lblNote.TabIndex = 131;
            this.lblNote.Text = "NOTLAR";
            // 
            // gvContact
            // 
            this.gvContact.AllowUserToResizeRows = false;
            this.gvContact.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gvContact.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.gvContact.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvContact.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Id,
            this.Phone,
            this.type,
            this.Delete});
            this.gvContact.Location = new System.Drawing.Point(21, 268);
            this.gvContact.Name = "gvContact";
            this.gvContact.RowHeadersVisible = false;
            this.gvContact.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvContact.Size = new System.Drawing.Size(463, 231);
            this.gvContact.TabIndex = 132;
            this.gvContact.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvContact_CellClick);
            this.gvContact.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gvContact_DataError);
            this.gvContact.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.gvContact_EditingControlShowing);
            // 
            // Id
            // 
            this.Id.DataPropertyName = "Id";
            this.Id.HeaderText = "No";
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            this.Id.Visible = false;
            // 
            // Phone
            // 
            this.Phone.DataPropertyName = "Phone";
            this.Phone.FillWeight = 133.2271F;
            this.Phone.HeaderText = "Telefon";
            this.Phone.Name = "Phone";
            // 
            // type
            // 
            this.type.DataPropertyName = "ContactType";
            this.type.HeaderText = "Türü";
            this.type.Name = "type";
            // 
            // Delete
            // 
            this.Delete.HeaderText = "";
            this.Delete.Name = "Delete";
            this.Delete.Text = "Sil";
            this.Delete.UseColumnTextForButtonValue = true;
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(318, 581);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 130;
            this.btnNew.Text = "Kaydet";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(409, 581);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 129;
            this.btnCancel.Text = "İptal";
            // 
            // txtcmbClass
            // 
            this.txtcmbClass.FormattingEnabled = true;
            this.txtcmbClass.Location = new System.Drawing.Point(21, 135);
            this.txtcmbClass.Name = "txtcmbClass";
            this.txtcmbClass.Size = new System.Drawing.Size(382, 21);
            this.txtcmbClass.TabIndex = 125;
            this.txtcmbClass.SelectedIndexChanged += new System.EventHandler(this.txtcmbClass_SelectedIndexChanged);
            this.txtcmbClass.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtcmbClass_KeyPress);
            // 
            // txtStudentNumber
            // 
            this.txtStudentNumber.Location = new System.Drawing.Point(21, 185);
            this.txtStudentNumber.MaxLength = 11;
            this.txtStudentNumber.Name = "txtStudentNumber";
            this.txtStudentNumber.Size = new System.Drawing.Size(463, 20);
            this.txtStudentNumber.TabIndex = 126;
            this.txtStudentNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPhone_KeyPress);
            // 
            // txtStudentSurname
            // 
            this.txtStudentSurname.Location = new System.Drawing.Point(21, 85);
            this.txtStudentSurname.Name = "txtStudentSurname";
            this.txtStudentSurname.Size = new System.Drawing.Size(463, 20);
            this.txtStudentSurname.TabIndex = 123;
            // 
            // txtStudentName
            // 
            this.txtStudentName.Location = new System.Drawing.Point(21, 35);
            this.txtStudentName.Name = "txtStudentName";
            this.txtStudentName.Size = new System.Drawing.Size(463, 20);
            this.txtStudentName.TabIndex = 120;
            // 
            // lblStudentNumber
            // 
            this.lblStudentNumber.AutoSize = true;
            this.lblStudentNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblStudentNumber.Location = new System.Drawing.Point(21, 165);
            this.lblStudentNumber.Name = "lblStudentNumber";
            this.lblStudentNumber.Size = new System.Drawing.Size(129, 13);
            this.lblStudentNumber.TabIndex = 124;
            this.lblStudentNumber.Text = "ÖĞRENCİ NUMARASI (*)";
            // 
            // lblClass
            // 
            this.lblClass.AutoSize = true;
            this.lblClass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblClass.Location = new System.Drawing.Point(21, 115);
            this.lblClass.Name = "lblClass";
            this.lblClass.Size = new System.Drawing.Size(50, 13);
            this.lblClass.TabIndex = 122;
            this.lblClass.Text = "SINIFI (*)";
            // 
            // lblStudentSurname
            // 
            this.lblStudentSurname.AutoSize = true;
            this.lblStudentSurname.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblStudentSurname.Location = new System.Drawing.Point(21, 65);
            this.lblStudentSurname.Name = "lblStudentSurname";
            this.lblStudentSurname.Size = new System.Drawing.Size(60, 13);
            this.lblStudentSurname.TabIndex = 121;
            this.lblStudentSurname.Text = "SOYADI (*)";
            // 
            // lblStudentName
            // 
            this.lblStudentName.AutoSize = true;
            this.lblStudentName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblStudentName.Location = new System.Drawing.Point(21, 15);
            this.lblStudentName.Name = "lblStudentName";
            this.lblStudentName.Size = new System.Drawing.Size(38, 13);
            this.lblStudentName.TabIndex = 119;
            this.lblStudentName.Text = "ADI (*)";
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.HeaderText = "Türü";
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            this.dataGridViewComboBoxColumn1.Width = 138;
            // 
            // btnNewClass
            // 
            this.btnNewClass.Image = global::PelroNia.WinClient.Properties.Resources._new;
            this.btnNewClass.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNewClass.Location = new System.Drawing.Point(409, 133);
            this.btnNewClass.Name = "btnNewClass";
            this.btnNewClass.Size = new System.Drawing.Size(75, 23);
            this.btnNewClass.TabIndex = 133;
            this.btnNewClass.Text = "Yeni";
            this.btnNewClass.Click += new System.EventHandler(this.btnNewClass_Click);
            // 
            // txtCitizenshipIdentity
            // 
            this.txtCitizenshipIdentity.Location = new System.Drawing.Point(21, 235);
            this.txtCitizenshipIdentity.MaxLength = 11;
            this.txtCitizenshipIdentity.Name = "txtCitizenshipIdentity";
            this.txtCitizenshipIdentity.Size = new System.Drawing.Size(463, 20);
            this.txtCitizenshipIdentity.TabIndex = 135;
            this.txtCitizenshipIdentity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPhone_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label1.Location = new System.Drawing.Point(21, 215);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(154, 13);
            this.label1.TabIndex = 134;
            this.label1.Text = "TC KIMLIK NO ( OPSIYONEL )";
            // 
            // frmNewStudent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(490, 620);
            this.ControlBox = false;
            this.Controls.Add(this.txtCitizenshipIdentity);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnNewClass);
            this.Controls.Add(this.gvContact);
            this.Controls.Add(this.txtNote);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtcmbClass);
            this.Controls.Add(this.txtStudentNumber);
            this.Controls.Add(this.txtStudentSurname);
            this.Controls.Add(this.txtStudentName);
            this.Controls.Add(this.lblStudentNumber);
            this.Controls.Add(this.lblClass);
            this.Controls.Add(this.lblStudentSurname);
            this.Controls.Add(this.lblStudentName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmNewStudent";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "YENİ ÖĞRENCİ";
            this.Load += new System.EventHandler(this.frmNewStudent_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gvContact)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.TextBox txtNote;
        public System.Windows.Forms.Label lblNote;
        public System.Windows.Forms.DataGridView gvContact;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.ComboBox txtcmbClass;
        public System.Windows.Forms.TextBox txtStudentNumber;
        public System.Windows.Forms.TextBox txtStudentSurname;
        public System.Windows.Forms.TextBox txtStudentName;
        private System.Windows.Forms.Label lblStudentNumber;
        private System.Windows.Forms.Label lblClass;
        private System.Windows.Forms.Label lblStudentSurname;
        private System.Windows.Forms.Label lblStudentName;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn Phone;
        private System.Windows.Forms.DataGridViewComboBoxColumn type;
        private System.Windows.Forms.DataGridViewButtonColumn Delete;
        private System.Windows.Forms.Button btnNewClass;
        public System.Windows.Forms.TextBox txtCitizenshipIdentity;
        private System.Windows.Forms.Label label1;
    }
}
