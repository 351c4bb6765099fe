namespace PelroNia.WinClient.Forms.Scan
{
    partial class OpticalFormSelectionForm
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
            this.lblFormType = new System.Windows.Forms.Label();
            this.cmbFormTypes = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblFormType
            // 
            this.lblFormType.AutoSize = true;
            this.lblFormType.Location = new System.Drawing.Point(12, 15);
            this.lblFormType.Name = "lblFormType";
            this.lblFormType.Text = "Okutulacak formların tipini seçiniz";
            // 
            // cmbFormTypes
            // 
            this.cmbFormTypes.DisplayMember = "Name";
            this.cmbFormTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFormTypes.Location = new System.Drawing.Point(12, 38);
            this.cmbFormTypes.Name = "cmbFormTypes";
            this.cmbFormTypes.Size = new System.Drawing.Size(300, 21);
            this.cmbFormTypes.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(237, 72);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Tamam";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // OpticalFormSelectionForm
            // 
            this.AcceptButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(324, 107);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.cmbFormTypes);
            this.Controls.Add(this.lblFormType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OpticalFormSelectionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form Tipi";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblFormType;
        private System.Windows.Forms.ComboBox cmbFormTypes;
        private System.Windows.Forms.Button btnOk;
    }
}
