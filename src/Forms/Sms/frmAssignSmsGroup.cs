/*
 * Lets the user tick contact labels in a grid, adds the ticked labels to every contact passed to
 * the constructor, and saves all of them in one bulk edit. The constructor wraps each model in an
 * edit command. The Load handler fills the grid from the contact service's labels. The button
 * handler joins the ticked labels, appends them to each command and runs the save behind a splash
 * screen before closing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelroNia.WinClient.Infrastructure;

namespace PelroNia.WinClient.Forms.Sms
{
    public partial class frmAssignSmsGroup : Form
    {
        private readonly Services.Contact.BulkEditContactsCommand _command;

        public frmAssignSmsGroup(List<Services.Contact.ContactModel> models)
        {
            InitializeComponent();
            Icon = Icon.FromHandle(Properties.Resources.icon.GetHicon());
            // All edit commands share one bulk command, so the button handler changes each of them
            // and Save sends them together in one call.
            _command = new Services.Contact.BulkEditContactsCommand
            {
                Commands = models.Select(m => new Services.Contact.EditContactCommand(m)).ToList()
            };
        }

        private void frmAssignSmsGroup_Load(object sender, EventArgs e)
        {
            var dt = new DataTable();
            // Under Mono the grid does not tick typed rows (see dgvLabels_RowsAdded): they start unticked.
            dt.Columns.Add("select", typeof(bool)).DefaultValue = false;
            dt.Columns.Add("group", typeof(string));

            var labels = Singleton<Services.Contact.ContactService>.Instance.GetLabels();

            foreach (var group in labels)
            {
                var row = dt.NewRow();
                row["select"] = false;
                row["group"] = group;
                dt.Rows.Add(row);
            }

            // No columns are generated; the designer's columns bind to the table through their
            // data property names, select and group.
            dgvLabels.AutoGenerateColumns = false;
            dgvLabels.DataSource = dt;
        }

        private void dgvLabels_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // When the placeholder new row appears below an existing row, the row just above it is
            // ticked; index zero is skipped because no row precedes it.
            if (dgvLabels.Rows[e.RowIndex].IsNewRow && e.RowIndex > 0)
            {
                dgvLabels.Rows[e.RowIndex - 1].Cells[0].Value = true;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            var labels = ",";

            foreach (DataGridViewRow row in dgvLabels.Rows)
            {
                if (!row.IsNewRow)
                {
                    var state = Convert.ToBoolean(row.Cells[0].Value);
                    // Convert: the empty rows Mono adds to the grid on Enter hold null.
                    var label = Convert.ToString(row.Cells["group"].Value);
                    if (state)
                    {
                        labels += label + ", ";
                    }
                }
            }

            // Example: ticking A and B gives ",A, B, ", and trimming the last two characters
            // leaves ",A, B". With nothing ticked only "," remains, which becomes empty, so the
            // labels stay unchanged.
            labels = labels.Length > 2 ? labels.Substring(0, labels.Length - 2) : string.Empty;

            foreach (var command in _command.Commands)
            {
                // The leading comma separates the new labels from whatever text the command
                // already holds.
                command.Labels += labels;
            }

            SplashScreen.Show(Save);
            Close();
        }

        private void Save()
        {
            Services.MB.Show(Singleton<Services.Contact.ContactService>.Instance.Edit(_command));
        }
    }
}
