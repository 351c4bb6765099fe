/*
 * Asks for a document type and a list order for a class list; the caller reads the choice from
 * ReportOutput and the public combo boxes once the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PelroNia.WinClient.Services.Report;

namespace PelroNia.WinClient.Forms.Classroom
{
    public partial class frmStudentList : Form
    {
        public frmStudentList()
        {
            InitializeComponent();

            Icon = Icon.FromHandle(Properties.Resources.icon.GetHicon());
        }

        /// <summary>
        /// Null when nothing is selected or the selected item is not a ReportOutput.
        /// </summary>
        public ReportOutput ReportOutput => cmbtxtDocumentType.SelectedItem as ReportOutput;

        public bool FormHasError()
        {
            var hasError = false;

            // Only the order combo is checked; on error it is highlighted with the Info colour,
            // and the document combo is reset to Window either way.
            if (cmbtxtOrderType.SelectedIndex == -1)
            {
                MessageBox.Show("Liste Sıralamaları alanı boş geçilemez.", "UYARI", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                cmbtxtDocumentType.BackColor = SystemColors.Window;
                cmbtxtOrderType.BackColor = SystemColors.Info;
                hasError = true;
            }
            else
            {
                cmbtxtDocumentType.BackColor = SystemColors.Window;
                cmbtxtOrderType.BackColor = SystemColors.Window;
            }
            
            return hasError;
        }

        private void frmStudentList_Load(object sender, EventArgs e)
        {
            // The sort keys 0 to 2 are shown by name; clearing SelectedItem after binding leaves
            // SelectedIndex at -1, so the user has to choose one.
            var studentListOrder = new List<KeyValuePair<string, int>>
            {
                new KeyValuePair<string, int>("Ad", 0),
                new KeyValuePair<string, int>("Soyad", 1),
                new KeyValuePair<string, int>("Öğrenci Numarası", 2)
            };
            cmbtxtOrderType.DataSource = studentListOrder;
            cmbtxtOrderType.ValueMember = "Value";
            cmbtxtOrderType.DisplayMember = "Key";
            cmbtxtOrderType.SelectedItem = null;
        }

        private void btnTakeList_Click(object sender, EventArgs e)
        {
            // The button's designer DialogResult is OK, so setting None here keeps the dialog open
            // until FormHasError passes.
            DialogResult = FormHasError() ? DialogResult.None : DialogResult.OK;
        }
    }
}
