/*
 * Lets the user pick an exam and sends its results as SMS. Picking an exam loads its optical
 * forms, turns them into one grid row per SMS contact of each form's student, and builds an
 * editable template and an info text. _forms and _rows are replaced together on every selection.
 * The send handler reads both, filling the template for each ticked row from the form it finds by
 * the row's FormId, with the subject taken from the title combo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelroNia.Optic.Form;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Properties;
using PelroNia.WinClient.Services;
using PelroNia.WinClient.Services.Exam;
using PelroNia.WinClient.Services.OpticalForm;
using PelroNia.WinClient.Services.Sms;
using PelroNia.WinClient.Services.Student;

namespace PelroNia.WinClient.Forms.Sms
{
    /// <summary>
    /// Sends an exam's results to the parents: a row for each scored form and each contact of its
    /// student kept for SMS; each ticked row is sent the template filled from its own form.
    /// </summary>
    public partial class frmExamResultSms : Form
    {
        /// <summary>
        /// Holds the selected exam's forms; btnSend_Click looks up each row's form here by FormId.
        /// </summary>
        private List<StudentOpticalForm> _forms = new List<StudentOpticalForm>();
        /// <summary>
        /// This is the same list instance as the grid's data source, so ticks made in colSelect
        /// land on these objects.
        /// </summary>
        private List<ExamResultSms> _rows = new List<ExamResultSms>();

        public frmExamResultSms()
        {
            InitializeComponent();
            Icon = Icon.FromHandle(Resources.icon.GetHicon());
            dgvSms.AutoGenerateColumns = false;
        }

        /// <summary>
        /// Null when nothing is selected or the selected item is not an ExamModel.
        /// </summary>
        private ExamModel Exam => cbExam.SelectedItem as ExamModel;

        private void frmExamResultSms_Load(object sender, EventArgs e)
        {
            try
            {
                cbTitle.DataSource = SmsTitles.All.ToList();
                cbExam.DisplayMember = nameof(ExamModel.DetailedName);
                cbExam.DataSource = Singleton<ExamService>.Instance.GetListWithFirstItemEmpty();
            }
            catch (Exception ex)
            {
                MB.Error(ex);
            }
        }

        /// <summary>
        /// The forms come ranked from the server; the template is made from the first form's
        /// lessons and the exam's type.
        /// </summary>
        private void cbExam_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // With no exam selected, the id falls back to 0.
                _forms = Singleton<OpticalFormService>.Instance.GetStudentOpticalFormsByExamId(Exam?.Id ?? 0);
                var students = Singleton<StudentService>.Instance.GetList();
                // One row for each form and SMS contact pair: three forms whose students have 2, 1
                // and 0 SMS contacts give 3 rows. A form with no matching student gives no rows.
                dgvSms.DataSource = _rows = _forms.SelectMany(f => students.Where(s => s.Id == f.StudentId)
                    .SelectMany(s => s.Contacts).Where(c => c.UseForSms).Select(c => new ExamResultSms(f, c))).ToList();
                // The template comes from _forms[0].Sections and the exam type found by
                // ExamTypeId. If no type matches, First throws and the catch shows the error.
                txtTemplate.Text = _forms.Count == 0 ? string.Empty
                    : TemplateService.GetTemplate(_forms[0].Sections, Singleton<ExamTypeService>.Instance.GetList().First(t => t.Id == Exam.ExamTypeId));
                // The info text is derived from the template text just set. Both are cleared when
                // the exam has no forms.
                lblInfo.Text = _forms.Count == 0 ? string.Empty : TemplateService.GenerateInfoMessage(txtTemplate.Text);
            }
            catch (Exception ex)
            {
                MB.Error(ex);
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                if (Exam == null || Exam.Id == 0)
                {
                    MB.Warn("ChooseExam");
                    return;
                }

                // EndEdit commits a checkbox cell still in edit, so a tick the user has just made
                // is counted.
                dgvSms.EndEdit();
                // Each ticked row gets the template filled from its own form. A form reached
                // through two contacts therefore produces the same body twice.
                var messages = _rows.Where(r => r.Select).Select(r => new SmsMessage
                {
                    Phone = r.Phone,
                    Subject = (string)cbTitle.SelectedItem,
                    Body = TemplateService.Apply(txtTemplate.Text, _forms.First(f => f.Id == r.FormId))
                }).ToList();
                // When no row is ticked, the user is warned and the SMS service is never called.
                if (messages.Count == 0)
                {
                    MB.Warn("SelectContactsFirst");
                    return;
                }

                var result = Singleton<SmsService>.Instance.Send(messages);
                if (!result.IsSuccess)
                {
                    MB.Show(result);
                    return;
                }

                MB.Info(result.Message);
            }
            catch (Exception ex)
            {
                MB.Error(ex);
            }
        }
    }
}
