namespace PelroNia.WinClient.Forms.Classroom
{
    partial class frmStudentList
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
            this.btnTakeList = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.cmbtxtOrderType = new System.Windows.Forms.ComboBox();
            this.cmbtxtDocumentType = new PelroNia.WinClient.Controls.ReportOutputComboBox();
            this.lblListOrder = new System.Windows.Forms.Label();
            this.lblDocumentType = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnTakeList
            // 
            this.btnTakeList.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnTakeList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnTakeList.Location = new System.Drawing.Point(225, 146);
            this.btnTakeList.Name = "btnTakeList";
            this.btnTakeList.Size = new System.Drawing.Size(85, 23);
            this.btnTakeList.TabIndex = 36;
            this.btnTakeList.Text = "Liste Al";
            this.btnTakeList.UseVisualStyleBackColor = true;
            this.btnTakeList.Click += new System.EventHandler(this.btnTakeList_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnClose.Location = new System.Drawing.Point(322, 146);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 35;
            this.btnClose.Text = "Kapat";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // cmbtxtOrderType
            // 
            this.cmbtxtOrderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbtxtOrderType.FormattingEnabled = true;
            this.cmbtxtOrderType.Location = new System.Drawing.Point(13, 103);
            this.cmbtxtOrderType.Name = "cmbtxtOrderType";
            this.cmbtxtOrderType.Size = new System.Drawing.Size(384, 21);
            this.cmbtxtOrderType.TabIndex = 34;
            // 
            // cmbtxtDocumentType
            // 
            this.cmbtxtDocumentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbtxtDocumentType.FormattingEnabled = true;
            this.cmbtxtDocumentType.Location = new System.Drawing.Point(13, 39);
            this.cmbtxtDocumentType.Name = "cmbtxtDocumentType";
            this.cmbtxtDocumentType.Size = new System.Drawing.Size(384, 21);
            this.cmbtxtDocumentType.TabIndex = 33;
            // 
            // lblListOrder
            // 
            this.lblListOrder.AutoSize = true;
            this.lblListOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblListOrder.Location = new System.Drawing.Point(12, 76);
            this.lblListOrder.Name = "lblListOrder";
            this.lblListOrder.Size = new System.Drawing.Size(128, 13);
            this.lblListOrder.TabIndex = 32;
            this.lblListOrder.Text = "LİSTE SIRALAMALARI(*)";
            // 
            // lblDocumentType
            // 
            this.lblDocumentType.AutoSize = true;
            this.lblDocumentType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblDocumentType.Location = new System.Drawing.Point(12, 14);
            this.lblDocumentType.Name = "lblDocumentType";
            this.lblDocumentType.Size = new System.Drawing.Size(88, 13);
            this.lblDocumentType.TabIndex = 31;
            this.lblDocumentType.Text = "DOSYA TÜRÜ(*)";
            // 
            // frmStudentList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(409, 182);
            this.ControlBox = false;
            this.Controls.Add(this.btnTakeList);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.cmbtxtOrderType);
            this.Controls.Add(this.cmbtxtDocumentType);
            this.Controls.Add(this.lblListOrder);
            this.Controls.Add(this.lblDocumentType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmStudentList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SINIF LİSTESİ ALMA";
            this.Load += new System.EventHandler(this.frmStudentList_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Button btnTakeList;
        public System.Windows.Forms.Button btnClose;
        public System.Windows.Forms.ComboBox cmbtxtOrderType;
        public Controls.ReportOutputComboBox cmbtxtDocumentType;
        private System.Windows.Forms.Label lblListOrder;
        private System.Windows.Forms.Label lblDocumentType;
    }
}
