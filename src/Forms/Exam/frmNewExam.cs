/*
 * Lets a user create a new exam or edit an existing one: it collects the exam type, lesson, form
 * type, booklet count, answer-key entry format and wrong-answer elimination rate, shows the chosen
 * optical form pictures, and gathers an answer key per booklet and lesson section. Load binds the
 * option lists and, when a Model was given, BindModel copies it into the controls; for an edit,
 * Initialize has to run first so the saved answer keys are in _opticalForms. Selection handlers
 * cascade: the exam type refills the form types, and the form type, booklet count, entry format or
 * lesson each rebuild the BookletButton panel, keeping answers already entered. Answer keys come
 * from each button's dialog, or from a camera or scanner read split across the buttons. Saving
 * validates, turns the buttons into one answer-key form per booklet, builds a create or edit
 * command and sends it through the exam service.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelroNia.Optic.Answer;
using PelroNia.Optic.Form;
using PelroNia.Optic.Score;
using PelroNia.WinClient.Extensions;
using PelroNia.WinClient.Forms.OpticalForms;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Properties;
using PelroNia.WinClient.Services;
using PelroNia.WinClient.Services.Classroom;
using PelroNia.WinClient.Services.Exam;
using PelroNia.WinClient.Services.Lesson;
using PelroNia.WinClient.Services.OpticalForm;
using PelroNia.WinClient.Services.Score;

namespace PelroNia.WinClient.Forms.Exam
{
    public partial class frmNewExam : Form
    {
        /// <summary>
        /// One progress dialog is reused for every form-picture download; EnsureFileExists resets
        /// it before each file and the completion handler closes it.
        /// </summary>
        private readonly ProgressSceen _progressSceen;
        /// <summary>
        /// Built by btnSave_Click and read by Save, which SplashScreen.Show calls with no
        /// arguments; only one of the two is set, depending on whether Model is null.
        /// </summary>
        private CreateExamCommand _createExamCommand;
        private EditExamCommand _editExamCommand;

        /// <summary>
        /// For an edit, holds the saved answer keys loaded by Initialize; SetOpticalForm later
        /// replaces it with one form per booklet built from the buttons, and the commands send that
        /// list.
        /// </summary>
        private List<AnswerKeyOpticalForm> _opticalForms;

        /// <summary>
        /// Edit mode: a non-null Model makes Load call BindModel and makes Save send an edit
        /// instead of a create.
        /// </summary>
        public frmNewExam(ExamModel model)
            : this()
        {
            Model = model;
        }

        public frmNewExam()
        {
            InitializeComponent();
            _progressSceen = new ProgressSceen();
            Icon = Icon.FromHandle(Resources.icon.GetHicon());
            // The shared-exam checkbox is shown only to admins; btnSave_Click separately refuses
            // edits of shared exams by non-admins.
            cbShared.Visible = Context.InAdminRole;
        }
        public ExamModel Model { get; }

        /// <summary>
        /// Each of these casts the combo's selected item and yields null when nothing is selected,
        /// so callers rely on the lists being bound first.
        /// </summary>
        private ExamTypeModel ExamType => cmbExamType.SelectedItem as ExamTypeModel;

        private OpticalFormTypeModel FormType => cbFormTypes.SelectedItem as OpticalFormTypeModel;

        private AnswerFormFormat AnswerFormFormat => cmbAnswerKeyEntryType.SelectedItem as AnswerFormFormat;

        private ExamBookletType ExamBookletType => cmbExamBookletTypeCount.SelectedItem as ExamBookletType;

        private IncorrectEliminationRate IncorrectEliminationRate => cmbTrueFalseRate.SelectedItem as IncorrectEliminationRate;

        /// <summary>
        /// The Id 0 placeholder yields no sections. A single-lesson form gets one section made from
        /// the selected lesson and the form's MaxQuestionCount; other forms use their predefined
        /// lesson sections.
        /// </summary>
        private IEnumerable<FormLessonSectionReadModel> Sections => FormType.Id == 0
            ? new List<FormLessonSectionReadModel>()
            :
            FormType.SingleLesson
                ? new[] { new FormLessonSectionReadModel(cmbLesson.SelectedItem as LessonModel, FormType.MaxQuestionCount) }
                : (IEnumerable<FormLessonSectionReadModel>)FormType.FormLessonSections;

        /// <summary>
        /// Evaluated anew on each use; SetAnswerKeyPanel reads it several times per section.
        /// </summary>
        private IEnumerable<string> Booklets => ExamBookletType.GetBooklets(ExamBookletType, AnswerFormFormat);

        /// <summary>
        /// Asks the exam type, lesson and score formula services for their lists, which Load,
        /// BindModel and SetOpticalForm request again later. For an edit it also loads the saved
        /// answer keys that BindModel reads, so it has to run before the form's Load.
        /// </summary>
        public void Initialize()
        {
            Singleton<ExamTypeService>.Instance.GetList();
            Singleton<LessonService>.Instance.GetList();
            Singleton<ScoreFormulaService>.Instance.GetList();

            if (Model != null)
            {
                _opticalForms = Singleton<OpticalFormService>.Instance.GetAnswerKeyOpticalForms(Model.Id).ToList();
            }

        }

        private void BindModel()
        {
            if (Model == null)
                return;

            Text = "SINAV DUZENLEME";

            // The exam type is locked on edit, since a change would refill the form type list and
            // rebuild the answer panel.
            cmbExamType.Enabled = false;

            dtpDate.Value = Model.ExamDate;

            // Setting the exam type first fires cmbExamType_SelectedIndexChanged, which fills
            // cbFormTypes; the form type lookup below depends on that list. First throws when no
            // stored id matches.
            cmbExamType.SelectedItem = Singleton<ExamTypeService>.Instance.GetList().First(e => e.Id == Model.ExamTypeId);

            if (Model.LessonId > 0)
            {
                cmbLesson.SelectedItem =
                    Singleton<LessonService>.Instance.GetList().First(l => l.Id == Model.LessonId);
            }

            txtExamName.Text = Model.Name;
            rtbNote.Text = Model.Notes;

            cbShared.Checked = Model.Shared;
            // Uses the stored rate directly as a list index, so it relies on each rate's Id
            // matching its position in IncorrectEliminationRate.All, since btnSave_Click saves the
            // Id.
            cmbTrueFalseRate.SelectedIndex = Model.IncorrectEliminationRate;
            // Each change of form type, entry format or booklet count fires a handler that
            // rebuilds the answer panel, so the buttons exist by the loop below.
            cbFormTypes.SelectedItem = ExamType.OpticalFormTypes.First(f => f.Code == Model.ApplicableFormTypeCode);
            cmbAnswerKeyEntryType.SelectedItem = AnswerFormFormat.All.First(a => a.Id == Model.AnswerFormFormatId);
            cmbExamBookletTypeCount.SelectedItem = ExamBookletType.All.First(b => b.Id == Model.ExamBookletTypeId);

            // Puts saved answers onto the rebuilt buttons: a button takes the section with the
            // same lesson name from the saved form of its booklet letter, or null when there is
            // none.
            foreach (var c in grpAnswerKey.Controls)
            {
                if (c is BookletButton button)
                {
                    var section = _opticalForms
                        .FirstOrDefault(o => o.Booklet == button.Booklet.First())?.Sections?
                        .FirstOrDefault(s => s.LessonName == button.Section.LessonName);

                    button.SetSection(section);
                }
            }
        }

        private void cmbExamType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The lesson picker is shown only for single-lesson exam types.
            lblLesson.Visible = cmbLesson.Visible = ExamType.SingleLesson;

            // The Id 0 placeholder is inserted into the exam type's own list, so the First check
            // keeps it from being added again when the same type is chosen twice; an empty list
            // makes First throw.
            var types = ExamType.OpticalFormTypes;
            if (types.First().Id != 0)
            {
                types.Insert(0, new OpticalFormTypeModel { Id = 0, Name = "Seciniz" });
            }

            // Keeps form types for the school types Context reports as supported, plus the
            // placeholder; assigning DataSource fires cbFormTypes_SelectedIndexChanged.
            cbFormTypes.DataSource = types
                .Where(f => (f.SchoolType == SchoolType.High && Context.SupportsHighSchool)
                            || (f.SchoolType == SchoolType.PrimaryAndSecondary && Context.SupportsPrimarySchool) ||
                            f.Id == 0)
                .ToList();

            // Preselects the exam type's default wrong-answer elimination rate by value.
            cmbTrueFalseRate.SelectedValue = ExamType.DefaultIncorrectEliminationRate;
        }

        /// <summary>
        /// Rebuilds the answer-key group for the current form, sections and booklets. Answers
        /// already on buttons are saved by button key first and put back on new buttons with the
        /// same key, so changing another option does not lose them; two buttons with one key would
        /// make Dictionary.Add throw.
        /// </summary>
        private void SetAnswerKeyPanel()
        {
            var sections = new Dictionary<string, AnswerKeyOpticalFormSection>();
            foreach (var c in grpAnswerKey.Controls)
            {
                if (c is BookletButton button)
                {
                    sections.Add(button.Key, button.Section);
                }
            }

            // Clear also drops the two scan buttons, so they are added back first;
            // SetButtonAnswers later walks the controls in this add order.
            grpAnswerKey.Controls.Clear();

            grpAnswerKey.Controls.Add(btnCam);
            grpAnswerKey.Controls.Add(btnScanFromFile);

            // With no form type selected only the scan buttons remain.
            if (FormType == null)
                return;

            // Each section takes a 170-pixel column starting at x = 50, with its lesson label at y
            // = 40 and its buttons at y = 60.
            var startLocation = 50;
            foreach (var section in Sections)
            {
                Label label = new Label
                {
                    Text = section.Lesson.ToUpper(),
                    Name = $"lesson_{section.LessonId}",
                    Location = new Point(startLocation, 40),
                    Size = new Size(130, 25)
                };
                grpAnswerKey.Controls.Add(label);

                // Centers the buttons under the 130-pixel label: with two booklets in the first
                // column, 50 + 130 / 4 - 10 * 2 = 62, so the buttons sit at 62 and 94 after the
                // 32-pixel step.
                var bookletButtonStartLocation = startLocation + label.Width / 4 - 10 * Booklets.Count();

                foreach (var booklet in Booklets)
                {
                    // A single booklet uses the constructor without a booklet letter, and the
                    // column's label is removed, leaving only the button.
                    if (Booklets.Count() > 1)
                    {
                        BookletButton btn = new BookletButton(booklet, section, bookletButtonStartLocation, 60);
                        btn.Click += BtnBooklet_Click;

                        if (sections.ContainsKey(btn.Key))
                        {
                            btn.SetSection(sections[btn.Key]);
                        }

                        grpAnswerKey.Controls.Add(btn);
                        bookletButtonStartLocation += 32;
                    }
                    else
                    {
                        BookletButton btn = new BookletButton(section, bookletButtonStartLocation, 60);
                        btn.Click += BtnBooklet_Click;

                        if (sections.ContainsKey(btn.Key))
                        {
                            btn.SetSection(sections[btn.Key]);
                        }

                        grpAnswerKey.Controls.Add(btn);
                        bookletButtonStartLocation += 170;
                        grpAnswerKey.Controls.Remove(label);
                    }
                }

                startLocation += 170;
            }
        }

        /// <summary>
        /// Opens the answer entry dialog for the clicked button with the current entry format,
        /// booklet type and form type.
        /// </summary>
        private void BtnBooklet_Click(object sender, EventArgs e)
        {
            using (frmAnswerForm frm = new frmAnswerForm(sender as BookletButton, AnswerFormFormat, ExamBookletType, FormType))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Replaces the form picture tabs for the chosen form type, then rebuilds the answer panel.
        /// </summary>
        private void cbFormTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            var size = Size.Empty;
            // The tab size is read before the tabs are cleared and is used to scale each picture.
            tabForms.InvokeIfRequired(t => size = t.Size);

            // Releases the images of the old pages before the pages are cleared.
            foreach (var item in tabForms.TabPages)
            {
                (((TabPage)item).Controls[0] as PictureBox)?.Image?.Dispose();
            }

            var count = 0;
            tabForms.InvokeIfRequired(t => count = t.TabCount);

            if (count > 0)
            {
                tabForms.InvokeIfRequired(t => t.TabPages.Clear());
            }

            // The placeholder type is skipped by this null check; EnsureFileExists downloads the
            // pictures when any is missing or empty.
            if (FormType.OpticalFormDefinitions != null)
            {
                EnsureFileExists(FormType.OpticalFormDefinitions);
                foreach (var def in FormType.OpticalFormDefinitions)
                {
                    TabPage tabCoordinate = new TabPage(def.Description);
                    tabCoordinate.ToolTipText = def.Description;
                    PictureBox boxForm = new PictureBox();
                    // The picture is cropped in half and scaled to the tab control's size less 20
                    // pixels in height.
                    boxForm.Size = new Size(size.Width, size.Height - 20);
                    boxForm.Dock = DockStyle.Fill;
                    boxForm.Image = GetImage(def.Path).CropInHalf().Resize(boxForm.Size);

                    tabCoordinate.Controls.Add(boxForm);

                    tabForms.InvokeIfRequired(t => t.TabPages.Add(tabCoordinate));


                }
            }

            // Index 0 is the placeholder, so camera, scanner and print become available only once
            // a real form type is picked.
            btnCam.Enabled = btnScanFromFile.Enabled = btnPrint.Enabled = cbFormTypes.SelectedIndex > 0;

            SetAnswerKeyPanel();
        }

        /// <summary>
        /// Image.FromFile raises OutOfMemoryException for a file that is not a valid image, such as
        /// a partly written download; the form's pictures are then deleted and fetched again, and a
        /// second failure propagates.
        /// </summary>
        private Image GetImage(string path)
        {
            try
            {
                return Image.FromFile(path);
            }
            catch (OutOfMemoryException)
            {
                DeleteFormImages();
                EnsureFileExists(FormType.OpticalFormDefinitions);

                return Image.FromFile(path);
            }
        }

        /// <summary>
        /// Deletes every picture of the current form type so EnsureFileExists finds them missing
        /// and downloads them all.
        /// </summary>
        private void DeleteFormImages()
        {
            foreach (var formDef in FormType.OpticalFormDefinitions)
            {
                System.IO.File.Delete(formDef.Path);
            }
        }

        /// <summary>
        /// Opens a print dialog with the classroom list plus the all-branches items and the names
        /// of the form's definitions; a form with a definition named Vocc gets its own print
        /// dialog.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            var classrooms = Singleton<ClassroomService>.Instance.GetList().AppendRepresentAllBranchesItems();
            var formNames = FormType.OpticalFormDefinitions.Select(o => o.Name);

            if (formNames.Contains("Vocc"))
            {
                using (frmPrintVocc frm = new frmPrintVocc(classrooms, formNames))
                {
                    frm.ShowDialog();
                }
            }
            else
            {
                using (frmPrint frm = new frmPrint(classrooms, formNames))
                {
                    frm.ShowDialog();
                }
            }
        }

        private void cmbAnswerKeyEntryType_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetAnswerKeyPanel();
        }

        /// <summary>
        /// The entry format is disabled when the single booklet type is chosen, and the panel is
        /// rebuilt for the new booklet count.
        /// </summary>
        private void cmbExamBookletTypeCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbAnswerKeyEntryType.Enabled = !(ExamBookletType.Id == ExamBookletType.Single.Id);
            SetAnswerKeyPanel();
        }

        private void cmbLesson_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetAnswerKeyPanel();
        }

        /// <summary>
        /// Checks run in order: a real form type, a non-blank name, then SetOpticalForm, which
        /// collects and validates the answer keys; the first failure warns and stops.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (FormType.Id == 0)
            {
                MB.Warn(@"PleaseChooseFormType");
                return;
            }

            if (string.IsNullOrEmpty(txtExamName.Text.Trim()))
            {
                MB.Warn("ExamNameCannotBeEmpty");
                return;
            }

            if (!SetOpticalForm()) return;

            // A new exam sends the freshly collected _opticalForms; the lesson id is set only for
            // single-lesson forms and is 0 otherwise.
            if (Model == null)
            {
                _createExamCommand = new CreateExamCommand
                {
                    AnswerFormFormat = AnswerFormFormat.Id,
                    ExamBookletTypeId = ExamBookletType.Id,
                    ApplicableFormTypeCode = FormType.Code,
                    ExamDate = dtpDate.Value,
                    ExamTypeId = ExamType.Id,
                    IncorrectEliminationRate = IncorrectEliminationRate.Id,
                    Name = txtExamName.Text.Trim(),
                    Notes = rtbNote.Text.Trim(),
                    LessonId = FormType.SingleLesson ? (cmbLesson.SelectedItem as LessonModel).Id : 0,
                    AnswerKeyOpticalForms = _opticalForms,
                    Shared = cbShared.Checked
                };
            }
            else
            {
                // Non-admins may not edit a shared exam; this is checked after the answer keys
                // have been collected.
                if (Model.Shared && !Context.InAdminRole)
                {
                    MB.Warn("YouAreNotAuthorizedToEditSharedExam");
                    return;
                }

                // The edit command passes the answer keys through GetAnswerKeyOpticalForms, which
                // copies form parts onto multi-lesson sections.
                _editExamCommand = new EditExamCommand
                {
                    ExamId = Model.Id,
                    NewAnswerFormFormat = AnswerFormFormat.Id,
                    NewExamBookletTypeId = ExamBookletType.Id,
                    NewApplicableFormTypeCode = FormType.Code,
                    NewExamDate = dtpDate.Value,
                    NewExamTypeId = ExamType.Id,
                    NewIncorrectEliminationRate = IncorrectEliminationRate.Id,
                    NewName = txtExamName.Text.Trim(),
                    NewNotes = rtbNote.Text.Trim(),
                    NewLessonId = FormType.SingleLesson ? (cmbLesson.SelectedItem as LessonModel).Id : 0,
                    AnswerKeyOpticalForms = GetAnswerKeyOpticalForms(),
                    Shared = cbShared.Checked
                };
            }

            // Save reads the command built above, so it must run only after that assignment.
            SplashScreen.Show(Save);
        }

        /// <summary>
        /// For single-lesson forms the collected keys are returned as they are. Otherwise each
        /// section whose lesson name matches one of the form type's sections gets that section's
        /// FormPart, changed in place on the existing objects.
        /// </summary>
        private IEnumerable<AnswerKeyOpticalForm> GetAnswerKeyOpticalForms()
        {
            var forms = new List<AnswerKeyOpticalForm>();
            if (FormType.SingleLesson)
            {
                return _opticalForms;
            }

            foreach (var form in _opticalForms)
            {
                foreach (var section in FormType.FormLessonSections)
                {
                    var existSection = form?.Sections?.FirstOrDefault(s => s.LessonName == section.Lesson);
                    if (existSection != null)
                    {
                        existSection.FormPart = section.FormPart;
                    }
                }

                forms.Add(form);
            }

            return forms;
        }

        /// <summary>
        /// Turns the panel's buttons into one AnswerKeyOpticalForm per booklet letter, each holding
        /// its buttons' sections; booklets A and B over two lessons give four buttons and two forms
        /// of two sections each. Returns false after warning on the first invalid section, or on
        /// any form left empty.
        /// </summary>
        private bool SetOpticalForm()
        {
            var forms = new Dictionary<char, AnswerKeyOpticalForm>();
            foreach (var control in grpAnswerKey.Controls)
            {
                if (control is BookletButton button)
                {
                    // The first character of the button's booklet is the dictionary key, so
                    // buttons share a form when their letters match.
                    var booklet = button.Booklet.First();

                    if (!forms.ContainsKey(booklet))
                    {
                        // Score formulas are chosen once per new booklet by comparing the exam
                        // type name with fixed names; when several checks match the later one
                        // wins, and a name matching none leaves the list null before the check
                        // below.
                        List<ScoreFormula> scoreFormulas = null;
                        if (ExamType.Name == "Bursluluk Sınavı")
                        {
                            scoreFormulas = Singleton<ScoreFormulaService>.Instance.GetList()
                                .Where(s => s.FormulaType == "Bursluluk")
                                .Select(s => new ScoreFormula(s.BasePoint, s.ScoreName, s.Grade)
                                {
                                    Coefficients = s.Coefficients
                                        .Select(c => new LessonCoefficient(c.Lesson, c.Coefficient))
                                        .ToList()
                                })
                                .ToList();
                        }

                        if (ExamType.Name == "LGS" || ExamType.Name == "Deneme Sınavı")
                        {
                            scoreFormulas = Singleton<ScoreFormulaService>.Instance.GetList()
                                .Where(s => s.FormulaType == "Deneme")
                                .Select(s => new ScoreFormula(s.BasePoint, s.ScoreName, s.Grade)
                                {
                                    Coefficients = s.Coefficients
                                        .Select(c => new LessonCoefficient(c.Lesson, c.Coefficient))
                                        .ToList()
                                })
                                .ToList();
                        }

                        if (ExamType.Name == "TYT")
                        {
                            scoreFormulas = Singleton<ScoreFormulaService>.Instance.GetList()
                                .Where(s => s.ScoreName == "TYT")
                                .Select(s => new ScoreFormula(s.BasePoint, s.ScoreName, s.Grade)
                                {
                                    Coefficients = s.Coefficients
                                        .Select(c => new LessonCoefficient(c.Lesson, c.Coefficient))
                                        .ToList()
                                })
                                .ToList();
                        }

                        if (ExamType.Name.StartsWith("AYT"))
                        {
                            scoreFormulas = Singleton<ScoreFormulaService>.Instance.GetList()
                                .Where(s => s.ScoreName.StartsWith("AYT"))
                                .Select(s => new ScoreFormula(s.BasePoint, s.ScoreName, s.Grade)
                                {
                                    Coefficients = s.Coefficients
                                        .Select(c => new LessonCoefficient(c.Lesson, c.Coefficient))
                                        .ToList()
                                })
                                .ToList();
                        }

                        // Here _opticalForms still holds the previously saved keys, since it is
                        // replaced only after the loop; if their first form has a score formula,
                        // those formulas win over the ones just chosen, except for names starting
                        // with AYT.
                        if (_opticalForms != null && _opticalForms.Any() && !ExamType.Name.StartsWith("AYT"))
                        {
                            var sf = _opticalForms.First().ScoreFormulas?.FirstOrDefault();
                            if (sf != null)
                            {
                                scoreFormulas = _opticalForms.First().ScoreFormulas;
                            }
                        }

                        forms.Add(booklet, new AnswerKeyOpticalForm(booklet, scoreFormulas));
                    }

                    // Sections are validated in control order, and the first error stops the save
                    // before _opticalForms is replaced.
                    var validationError = button.Section.Validate();
                    if (!string.IsNullOrEmpty(validationError))
                    {
                        MB.Warn(validationError);
                        return false;
                    }

                    forms[booklet].AddSection(button.Section);
                }
            }

            // From here the collected forms replace the old list, even when the empty check below
            // then fails.
            _opticalForms = forms.Values.ToList();

            if (_opticalForms.Any(form => form.Empty))
            {
                MB.Warn(@"PleaseEnterAnswerkeyForm");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the create or edit request, reports the result and closes the form only on success;
        /// InvokeIfRequired makes the close happen on the form's thread if Save runs on another.
        /// </summary>
        private void Save()
        {
            Func<Result> save = () => Singleton<ExamService>.Instance.Create(_createExamCommand);

            if (Model != null)
                save = () => Singleton<ExamService>.Instance.Edit(_editExamCommand);

            var result = save();

            MB.Show(result);

            if (result.IsSuccess)
                this.InvokeIfRequired(f =>
                {
                    f.Close();
                });
        }

        /// <summary>
        /// Reads an answer key from the camera for the current form and booklet type; on OK the
        /// answers are spread over the buttons of the scanned form part and booklet.
        /// </summary>
        private void btnCam_Click(object sender, EventArgs e)
        {
            using (var scanForm = new frmScan(FormType, ExamBookletType))
            {
                if (scanForm.ShowDialog() != DialogResult.OK) return;

                SetButtonAnswers(scanForm.FormPart, scanForm.Booklet, scanForm.Answers);
            }
        }

        /// <summary>
        /// Binds the fixed option lists and cbFormTypes' members before the exam types, because
        /// assigning cmbExamType.DataSource fires its handler, which sets
        /// cmbTrueFalseRate.SelectedValue and fills cbFormTypes. Each DataSource assignment can
        /// fire a handler that rebuilds the answer panel, and BindModel runs last, once every list
        /// is bound.
        /// </summary>
        private void frmNewExam_Load(object sender, EventArgs e)
        {
            cmbAnswerKeyEntryType.DataSource = AnswerFormFormat.All;
            cmbAnswerKeyEntryType.ValueMember = "Id";
            cmbAnswerKeyEntryType.DisplayMember = "Name";

            cmbExamBookletTypeCount.DataSource = ExamBookletType.All;
            cmbExamBookletTypeCount.ValueMember = "Id";
            cmbExamBookletTypeCount.DisplayMember = "Name";

            cmbTrueFalseRate.DataSource = IncorrectEliminationRate.All;
            cmbTrueFalseRate.ValueMember = "Id";
            cmbTrueFalseRate.DisplayMember = "Name";

            cbFormTypes.ValueMember = "Id";
            cbFormTypes.DisplayMember = "Name";

            cmbExamType.DataSource = Singleton<ExamTypeService>.Instance.GetList();
            cmbExamType.ValueMember = "Id";
            cmbExamType.DisplayMember = "Name";

            cmbLesson.DataSource = Singleton<LessonService>.Instance.GetList();
            cmbLesson.ValueMember = "Id";
            cmbLesson.DisplayMember = "Name";


            if (Model != null)
                BindModel();
        }

        /// <summary>
        /// Same flow as btnCam_Click, reading the key through the scanner dialog instead.
        /// </summary>
        private void btnScanFromFile_Click(object sender, EventArgs e)
        {
            using (var scanForm = new frmScanFromFile(FormType, ExamBookletType))
            {
                if (scanForm.ShowDialog() != DialogResult.OK) return;
                SetButtonAnswers(scanForm.FormPart, scanForm.Booklet, scanForm.Answers);
            }
        }

        /// <summary>
        /// Splits one flat scanned answer sequence across the buttons in control order. Buttons
        /// whose section has a different non-zero form part are skipped; with the single booklet
        /// type every remaining button matches, otherwise only buttons of the scanned booklet
        /// letter. Each match takes the next MaxQuestionCount answers, numbered from 1.
        /// </summary>
        private void SetButtonAnswers(int formPart, char booklet, IEnumerable<char> formAnswers)
        {
            if (formAnswers == null)
                return;

            var startIndex = 0;
            foreach (var cont in grpAnswerKey.Controls)
            {
                if (cont is BookletButton button)
                {
                    if (button.Section.FormPart > 0 && button.Section.FormPart != formPart)
                        continue;

                    if (ExamBookletType.Id == ExamBookletType.Single.Id || button.Booklet == booklet.ToString())
                    {
                        var questionCount = button.Section.MaxQuestionCount;

                        // A new section copies the button's metadata, so the scanned answers
                        // replace what the button held instead of adding to it.
                        var section = new AnswerKeyOpticalFormSection(button.Section.LessonId, button.Section.LessonName, button.Section.MaxQuestionCount, button.Section.FormPart, button.Section.ListOrder);

                        // For sections of 20 and 15 questions, the first gets answers 0 to 19 as
                        // questions 1 to 20 and the second gets 20 to 34 as 1 to 15; a shorter
                        // sequence leaves later sections with fewer or no answers.
                        var answers = formAnswers.Skip(startIndex)
                            .Take(questionCount)
                            .Select((a, i) => new AnswerKeyQuestionAnswer { Answer = a, QuestionNo = 1 + i });

                        section.AddAnswers(answers);

                        button.SetSection(section);

                        startIndex += questionCount;
                    }
                }
            }
        }

        /// <summary>
        /// Upper-cases typed characters with Turkish casing rules, so i becomes İ rather than I.
        /// </summary>
        private void txtExamName_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = char.ToUpper(e.KeyChar, System.Globalization.CultureInfo.GetCultureInfo("tr-TR"));
        }

        /// <summary>
        /// Returns at once when every picture exists and is non-empty; otherwise downloads all of
        /// them again, not only the missing ones. Each file comes from the web API under its path
        /// with backslashes turned into slashes, so dir\a.png gives WebApiUrl/dir/a.png, and the
        /// modal progress dialog blocks until the completion handler closes it.
        /// </summary>
        private void EnsureFileExists(IEnumerable<OpticalFormDefinition> formDefs)
        {
            if (formDefs.All(f => System.IO.File.Exists(f.Path) && new System.IO.FileInfo(f.Path).Length > 0))
                return;

            foreach (var item in formDefs)
            {
                // The target folder is created first, since the download writes straight to
                // item.Path.
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(item.Path));

                using (var client = new System.Net.WebClient())
                {
                    _progressSceen.Reset();
                    // Handlers are attached before the download starts so its completion cannot be
                    // missed.
                    client.DownloadFileCompleted += _webClient_DownloadFileCompleted;
                    client.DownloadProgressChanged += WebClientOnDownloadProgressChanged;
                    client.DownloadFileAsync(new Uri($"{Env.Current.WebApiUrl}/{item.Path.Replace("\\", "/")}"), item.Path, item.Path);
                    _progressSceen.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Passes the download progress on to the progress dialog.
        /// </summary>
        private void WebClientOnDownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            _progressSceen.InvokeIfRequired(c => c.UpdateStatus(e));
            _progressSceen.UpdateStatus(e);
        }

        /// <summary>
        /// Closing the progress dialog ends ShowDialog in EnsureFileExists, so the next file can
        /// start.
        /// </summary>
        void _webClient_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            _progressSceen.InvokeIfRequired(c => c.Close());

            // A failed download is reported, as the form picture it was to write is missing.
            if (e.Error != null)
            {
                MB.Error(e.Error);
            }
        }
    }
}
