namespace PelroNia.WinClient.Forms.Exam
{
    partial class frmAnswerForm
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
            this.lblLesson = new System.Windows.Forms.Label();
            this.lblLessonName = new System.Windows.Forms.Label();
            this.lblBookletType = new System.Windows.Forms.Label();
            this.lblBooklet = new System.Windows.Forms.Label();
            this.lblQuestion = new System.Windows.Forms.Label();
            this.grpAnswerKey = new System.Windows.Forms.GroupBox();
            this.dgvAnswerKey = new System.Windows.Forms.DataGridView();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtAnswers = new System.Windows.Forms.TextBox();
            this.numQuestionCount = new System.Windows.Forms.NumericUpDown();
            this.grpAnswerKey.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnswerKey)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQuestionCount)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLesson
            // 
            this.lblLesson.AutoSize = true;
            this.lblLesson.Location = new System.Drawing.Point(12, 13);
            this.lblLesson.Name = "lblLesson";
            this.lblLesson.Size = new System.Drawing.Size(43, 13);
            this.lblLesson.TabIndex = 0;
            this.lblLesson.Text = "DERS :";
            // 
            // lblLessonName
            // 
            this.lblLessonName.AutoSize = true;
            this.lblLessonName.Location = new System.Drawing.Point(71, 12);
            this.lblLessonName.Name = "lblLessonName";
            this.lblLessonName.Size = new System.Drawing.Size(0, 13);
            this.lblLessonName.TabIndex = 1;
            // 
            // lblBookletType
            // 
            this.lblBookletType.AutoSize = true;
            this.lblBookletType.Location = new System.Drawing.Point(282, 12);
            this.lblBookletType.Name = "lblBookletType";
            this.lblBookletType.Size = new System.Drawing.Size(0, 13);
            this.lblBookletType.TabIndex = 3;
            // 
            // lblBooklet
            // 
            this.lblBooklet.AutoSize = true;
            this.lblBooklet.Location = new System.Drawing.Point(221, 13);
            this.lblBooklet.Name = "lblBooklet";
            this.lblBooklet.Size = new System.Drawing.Size(61, 13);
            this.lblBooklet.TabIndex = 2;
            this.lblBooklet.Text = "KİTAPÇIK :";
            // 
            // lblQuestion
            // 
            this.lblQuestion.AutoSize = true;
            this.lblQuestion.Location = new System.Drawing.Point(644, 13);
            this.lblQuestion.Name = "lblQuestion";
            this.lblQuestion.Size = new System.Drawing.Size(75, 13);
            this.lblQuestion.TabIndex = 4;
            this.lblQuestion.Text = "SORU SAYISI";
            // 
            // grpAnswerKey
            // 
            this.grpAnswerKey.Controls.Add(this.dgvAnswerKey);
            this.grpAnswerKey.Location = new System.Drawing.Point(15, 77);
            this.grpAnswerKey.Name = "grpAnswerKey";
            this.grpAnswerKey.Size = new System.Drawing.Size(924, 414);
            this.grpAnswerKey.TabIndex = 6;
            this.grpAnswerKey.TabStop = false;
            this.grpAnswerKey.Text = "CEVAP ANAHTARI";
            // 
            // dgvAnswerKey
            // 
            this.dgvAnswerKey.AllowUserToAddRows = false;
            this.dgvAnswerKey.AllowUserToDeleteRows = false;
            this.dgvAnswerKey.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAnswerKey.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAnswerKey.Location = new System.Drawing.Point(3, 16);
            this.dgvAnswerKey.Name = "dgvAnswerKey";
            this.dgvAnswerKey.RowHeadersVisible = false;
            this.dgvAnswerKey.Size = new System.Drawing.Size(918, 395);
            this.dgvAnswerKey.TabIndex = 0;
            this.dgvAnswerKey.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAnswerKey_CellClick);
            this.dgvAnswerKey.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAnswerKey_CellEndEdit);
            this.dgvAnswerKey.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvAnswerKey_DataBindingComplete);
            this.dgvAnswerKey.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvAnswerKey_DataError);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(20, 500);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "Kaydet";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(108, 500);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "İptal";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "CEVAPLAR:";
            // 
            // txtAnswers
            // 
            this.txtAnswers.Location = new System.Drawing.Point(96, 39);
            this.txtAnswers.Name = "txtAnswers";
            this.txtAnswers.Size = new System.Drawing.Size(699, 20);
            this.txtAnswers.TabIndex = 11;
            this.txtAnswers.TextChanged += new System.EventHandler(this.txtAnswers_TextChanged);
            this.txtAnswers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAnswers_KeyDown);
            this.txtAnswers.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAnswers_KeyPress);
            this.txtAnswers.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtAnswers_KeyUp);
            // 
            // numQuestionCount
            // 
            this.numQuestionCount.Location = new System.Drawing.Point(725, 11);
            this.numQuestionCount.Name = "numQuestionCount";
            this.numQuestionCount.Size = new System.Drawing.Size(70, 20);
            this.numQuestionCount.TabIndex = 12;
            this.numQuestionCount.ValueChanged += new System.EventHandler(this.numQuestionCount_ValueChanged);
            // 
            // frmAnswerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(951, 581);
            this.ControlBox = false;
            this.Controls.Add(this.numQuestionCount);
            this.Controls.Add(this.txtAnswers);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpAnswerKey);
            this.Controls.Add(this.lblQuestion);
            this.Controls.Add(this.lblBookletType);
            this.Controls.Add(this.lblBooklet);
            this.Controls.Add(this.lblLessonName);
            this.Controls.Add(this.lblLesson);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmAnswerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CEVAP ANAHTARI";
            this.Load += new System.EventHandler(this.frmAnswerForm_Load);
            this.grpAnswerKey.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnswerKey)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQuestionCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblLesson;
        private System.Windows.Forms.Label lblLessonName;
        private System.Windows.Forms.Label lblBookletType;
        private System.Windows.Forms.Label lblBooklet;
        private System.Windows.Forms.Label lblQuestion;
        private System.Windows.Forms.GroupBox grpAnswerKey;
        private System.Windows.Forms.DataGridView dgvAnswerKey;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtAnswers;
        private System.Windows.Forms.NumericUpDown numQuestionCount;
    }
}
