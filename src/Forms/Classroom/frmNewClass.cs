using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Forms.Classroom
{
    /// <summary>
    /// Asks for a new classroom's grade and branch; the opener creates the classroom.
    /// </summary>
    public partial class frmNewClass : Form
    {
        public frmNewClass()
        {
            InitializeComponent();

            Icon = Icon.FromHandle(Properties.Resources.icon.GetHicon());
            // The licence's school levels: grades 1-8 primary and secondary, 9-12 high school.
            cmbGrade.DataSource = Enumerable.Range(1, 12).Where(g => g <= 8 ? Context.SupportsPrimarySchool : Context.SupportsHighSchool).ToList();
        }

        public int Grade => (int)cmbGrade.SelectedItem;

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (txtBranch.Text.Trim().Length == 0)
            {
                MessageBox.Show("Şube alanı boş geçilemez.", "UYARI", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DialogResult = DialogResult.OK;
        }
    }
}
