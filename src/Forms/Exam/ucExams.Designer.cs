namespace PelroNia.WinClient.Forms.Exam
{
    partial class ucExams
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
            this.btnCoefficients = new System.Windows.Forms.Button();
            this.btnCameraScan = new System.Windows.Forms.Button();
            this.btnFileScan = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.dgvExams = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colExamType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShared = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExams)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnFileScan);
            this.pnlButtons.Controls.Add(this.btnCameraScan);
            this.pnlButtons.Controls.Add(this.btnCoefficients);
            this.pnlButtons.Controls.Add(this.btnDelete);
            this.pnlButtons.Controls.Add(this.btnEdit);
            this.pnlButtons.Controls.Add(this.btnNew);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtons.Location = new System.Drawing.Point(0, 0);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(900, 44);
            this.pnlButtons.TabIndex = 0;
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(8, 8);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(100, 28);
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "Yeni";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(114, 8);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(100, 28);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "Düzenle";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(220, 8);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(100, 28);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "Sil";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCoefficients
            // 
            this.btnCoefficients.Location = new System.Drawing.Point(326, 8);
            this.btnCoefficients.Name = "btnCoefficients";
            this.btnCoefficients.Size = new System.Drawing.Size(100, 28);
            this.btnCoefficients.TabIndex = 3;
            this.btnCoefficients.Text = "Katsayılar";
            this.btnCoefficients.UseVisualStyleBackColor = true;
            this.btnCoefficients.Click += new System.EventHandler(this.btnCoefficients_Click);
            // 
            // btnCameraScan
            // 
            this.btnCameraScan.Location = new System.Drawing.Point(432, 8);
            this.btnCameraScan.Name = "btnCameraScan";
            this.btnCameraScan.Size = new System.Drawing.Size(100, 28);
            this.btnCameraScan.TabIndex = 4;
            this.btnCameraScan.Text = "Kameradan Oku";
            this.btnCameraScan.UseVisualStyleBackColor = true;
            this.btnCameraScan.Click += new System.EventHandler(this.btnCameraScan_Click);
            // 
            // btnFileScan
            // 
            this.btnFileScan.Location = new System.Drawing.Point(538, 8);
            this.btnFileScan.Name = "btnFileScan";
            this.btnFileScan.Size = new System.Drawing.Size(100, 28);
            this.btnFileScan.TabIndex = 5;
            this.btnFileScan.Text = "Dosyadan Oku";
            this.btnFileScan.UseVisualStyleBackColor = true;
            this.btnFileScan.Click += new System.EventHandler(this.btnFileScan_Click);
            // 
            // dgvExams
            // 
            this.dgvExams.AllowUserToAddRows = false;
            this.dgvExams.AllowUserToDeleteRows = false;
            this.dgvExams.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvExams.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colExamType,
            this.colDate,
            this.colShared});
            this.dgvExams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvExams.Location = new System.Drawing.Point(0, 44);
            this.dgvExams.MultiSelect = false;
            this.dgvExams.Name = "dgvExams";
            this.dgvExams.ReadOnly = true;
            this.dgvExams.RowHeadersVisible = false;
            this.dgvExams.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvExams.Size = new System.Drawing.Size(900, 456);
            this.dgvExams.TabIndex = 1;
            // 
            // colName
            // 
            this.colName.DataPropertyName = "Name";
            this.colName.FillWeight = 40F;
            this.colName.HeaderText = "SINAV ADI";
            this.colName.Name = "colName";
            // 
            // colExamType
            // 
            this.colExamType.DataPropertyName = "DetailedExamTypeName";
            this.colExamType.FillWeight = 30F;
            this.colExamType.HeaderText = "SINAV TÜRÜ";
            this.colExamType.Name = "colExamType";
            // 
            // colDate
            // 
            this.colDate.DataPropertyName = "ExamDateStr";
            this.colDate.FillWeight = 15F;
            this.colDate.HeaderText = "SINAV TARİHİ";
            this.colDate.Name = "colDate";
            // 
            // colShared
            // 
            this.colShared.DataPropertyName = "Shared";
            this.colShared.FillWeight = 15F;
            this.colShared.HeaderText = "ORTAK SINAV";
            this.colShared.Name = "colShared";
            // 
            // ucExams
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvExams);
            this.Controls.Add(this.pnlButtons);
            this.Name = "ucExams";
            this.Size = new System.Drawing.Size(900, 500);
            this.Load += new System.EventHandler(this.ucExams_Load);
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvExams)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnCoefficients;
        private System.Windows.Forms.Button btnCameraScan;
        private System.Windows.Forms.Button btnFileScan;
        private System.Windows.Forms.DataGridView dgvExams;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colExamType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDate;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colShared;
    }
}
