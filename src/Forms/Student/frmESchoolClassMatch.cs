/*
 * Lets the user pair each incoming class key with an existing classroom name before a student
 * import continues. The constructor indexes the caller's ClassInfo objects by Key and builds a
 * grid with one row per key, each starting with no classroom chosen and ticked for import.
 * Pressing Continue writes the chosen name into PelroNiaClassName on the caller's objects for
 * ticked, paired rows, collects them in ClassList and closes with OK. The add button opens
 * frmNewClass, creates a classroom through ClassroomService and reloads the combo choices so the
 * new name can be picked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Forms.Classroom;
using PelroNia.WinClient.Services;
using PelroNia.WinClient.Services.Classroom;
using PelroNia.WinClient.Controls;
using PelroNia.WinClient.Properties;

namespace PelroNia.WinClient.Forms.Student
{
    public partial class frmESchoolClassMatch : Form
    {
        /// <summary>
        /// Holds the caller's own ClassInfo objects, so names assigned on Continue are visible
        /// through the caller's list as well.
        /// </summary>
        private readonly Dictionary<string, ClassInfo> _classDict;
        /// <summary>
        /// Stays null until Continue is clicked, then holds only the ticked rows with a classroom
        /// chosen, in grid row order.
        /// </summary>
        public List<ClassInfo> ClassList { get; private set; }

        public frmESchoolClassMatch(List<ClassInfo> allClassList)
        {
            // ToDictionary throws ArgumentException if two entries share a Key, so keys must be
            // unique.
            _classDict = allClassList.ToDictionary(x => x.Key, y => y);
            InitializeComponent();

            Icon = Icon.FromHandle(Resources.icon.GetHicon());

            lblInfo.Text = "E-Okul'dan öğrenci aktarımına devam edebilmek için e-okul ve PelroNia sınıflarını eşleştirmeniz gerekmektedir." + Environment.NewLine + "Aşağıdaki tablodan sınıfları eşleştirdikten sonra Devam butonuna basınız.";
            // Keys are sorted as strings, so "10-A" comes before "9-B".
            InitializeGrid(_classDict.Select(c => c.Key).OrderBy(e => e).ToList());
        }

        private void InitializeGrid(List<string> eschoolClasses)
        {
            DataGridViewComboBoxColumn column = new DataGridViewComboBoxColumn();
            column.DataSource = eschoolClasses; //"e-okul" sınıflarından oluşan liste
            column.HeaderText = "E-Okul Sınıf";
            column.Name = "eschoolClass";
            column.Width = 250;
            column.ReadOnly = true;
            column.DataPropertyName = "ClassInfo";
            dgClasses.Columns.Add(column);

            DataGridViewComboBoxCellWithButtonColumn cmd = new DataGridViewComboBoxCellWithButtonColumn();
            // Choices are FullName strings, and the chosen string becomes PelroNiaClassName.
            var classroomNames = Singleton<ClassroomService>.Instance.GetList().Select(c => c.FullName).OrderBy(c => c).ToList();
            cmd.DataSource = classroomNames;
            cmd.HeaderText = "PelroNia Sınıf";
            cmd.Name = "pelroNiaClass";
            cmd.Width = 250;
            cmd.DataPropertyName = "PelroNiaClass";
            cmd.ValueType = typeof(string);
            dgClasses.Columns.Add(cmd);

            // Checkbox column to select the classes to import
            DataGridViewCheckBoxColumn checkboxColumn = new DataGridViewCheckBoxColumn();
            checkboxColumn.HeaderText = "Aktar";
            checkboxColumn.Name = "import";
            checkboxColumn.ValueType = typeof(bool);
            checkboxColumn.FillWeight = 50.0f;
            checkboxColumn.DataPropertyName = "ClassInfo";
            dgClasses.Columns.Add(checkboxColumn);


            // DisplayIndex changes only the on-screen order; the tick column shows first while
            // Rows.Add still fills cells in Columns order.
            dgClasses.Columns["import"].DisplayIndex = 0;
            dgClasses.Columns["eschoolClass"].DisplayIndex = 1;
            // Once Fill mode is on, width is shared by weight 600:400:50, about 57%, 38% and 5% of
            // the grid.
            dgClasses.Columns["eschoolClass"].FillWeight = 600;
            dgClasses.Columns["pelroNiaClass"].DisplayIndex = 2;
            dgClasses.Columns["pelroNiaClass"].FillWeight = 400;


            dgClasses.AutoGenerateColumns = false;

            for (int i = 0; i < eschoolClasses.Count; i++)
            {
                // Values go in Columns order (eschoolClass, pelroNiaClass, import), not
                // DisplayIndex order. Each row starts unpaired and ticked for import.
                dgClasses.Rows.Add(eschoolClasses[i],
                    string.Empty, true);
            }

            // Set after the rows are added; in Fill mode the fill weights, not the 250 pixel
            // widths, decide the column sizes.
            dgClasses.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }




        private void btnContinue_Click(object sender, EventArgs e)
        {
            ClassList = new List<ClassInfo>();

            for (int i = 0; i < dgClasses.Rows.Count; i++)
            {
                var pelroNiaClass = (string)dgClasses.Rows[i].Cells["pelroNiaClass"].Value;
                var isChecked = (bool)dgClasses["import", i].Value;
                // A ticked row with the initial empty string is skipped, as is an unticked row
                // with a name chosen.
                if (isChecked && !String.IsNullOrEmpty(pelroNiaClass))
                {
                    var eschoolClass = (string)dgClasses.Rows[i].Cells["eschoolClass"].Value;
                    // The ClassInfo handed in by the caller gets its PelroNiaClassName set, so the
                    // caller's own list sees the pairing.
                    var classInfo = _classDict[eschoolClass];
                    classInfo.PelroNiaClassName = pelroNiaClass;
                    ClassList.Add(classInfo);
                }
            }

            // Callers should read ClassList only after an OK result; closing the form any other
            // way leaves it null.
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnAddNew_Click(object sender, EventArgs e)
        {
            NewClass();
        }

        private void NewClass()
        {
            frmNewClass frm = new frmNewClass();
            frm.TopMost = true;
            frm.BringToFront();
            // A classroom is created only if the dialog returns OK; the branch text is upper-cased
            // and trimmed first.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    var result = Singleton<ClassroomService>.Instance.Create(new CreateClassroomCommand
                    {
                        Grade = frm.Grade,
                        Name = frm.txtBranch.Text.ToUpper().Trim()
                    });

                    if (result.IsSuccess)
                    {
                        var dgCmdCol = (dgClasses.Columns["pelroNiaClass"] as DataGridViewComboBoxCellWithButtonColumn);
                        var allList = Singleton<ClassroomService>.Instance.GetList();
                        // The full list is fetched again so the new classroom appears among the
                        // sorted choices.
                        dgCmdCol.DataSource = allList.Select(c => c.FullName).OrderBy(c => c).ToList();
                        MB.Info(result.Message);
                    }
                    else
                    {
                        MB.Warn(result.Message);
                    }
                }
                catch (Exception ex)
                {
                    // Errors from Create or the reload are shown to the user and the form stays
                    // open.
                    MB.Error(ex);
                }
            }
            // Needed because a form shown with ShowDialog is not disposed on close; this runs
            // whether or not a class was created.
            frm.Dispose();
        }
    }
}
