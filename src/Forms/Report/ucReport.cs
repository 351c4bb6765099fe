/*
 * Builds exam reports in three ways: by exam, by student, and (for admins) by shared exam across
 * schools. Selecting an exam loads its optical forms and statistics in parallel into shared
 * fields, then rebuilds the classroom and booklet lists from those forms. Printing filters and
 * orders the cached forms, optionally joins an AYT exam with a TYT exam, and wraps the result in a
 * report model that is rendered or exported. Student reports collect one student's forms across
 * the matching exams, while shared reports filter per-school results by city, district and school.
 * Every report that runs to the end is logged as a ReportRequest with request and response times.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using PelroNia.WinClient.Controls;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Services;
using PelroNia.WinClient.Services.City;
using PelroNia.WinClient.Services.Evaluate;
using PelroNia.WinClient.Services.Exam;
using PelroNia.WinClient.Services.Lesson;
using PelroNia.WinClient.Services.OpticalForm;
using PelroNia.WinClient.Services.Report;
using PelroNia.WinClient.Services.Report.ResultListReport;
using PelroNia.WinClient.Services.Report.SchoolExamReports;
using PelroNia.WinClient.Services.Report.StudentQuestionAnalysisReport;
using PelroNia.WinClient.Services.SchoolResult;
using PelroNia.WinClient.Services.Student;
using PelroNia.Optic.Form;
using PelroNia.WinClient.Services.Report.QuestionAnalysisReport;

namespace PelroNia.WinClient.Forms.Report
{
    public partial class ucReport : UserControl
    {
        /// <summary>
        /// Scale labels mapped to percentages; the chosen value sets the model font size and the
        /// point-size label.
        /// </summary>
        private static readonly Dictionary<string, int> Scales = new Dictionary<string, int>
        {
            { "% 50", 50 },
            { "% 100", 100 },
            { "% 150", 150 },
            { "% 200", 200 }
        };

        /// <summary>
        /// The selection is read inside InvokeIfRequired and carried out through the captured
        /// local. -1 is the "Hepsi" entry added by BindClassrooms and stands for every classroom.
        /// </summary>
        public int ClassroomId
        {
            get
            {
                var id = 0;
                cbClass.InvokeIfRequired(c =>
                {
                    id = Convert.ToInt32(cbClass.SelectedValue);
                });
                return id;
            }
        }

        public string Classroom => ((KeyValuePair<int, string>)cbClass.SelectedItem).Value;

        public Order Order => cbOrder.SelectedItem as Order;

        /// <summary>
        /// Returns ' ' for the "Tümü" entry, which means every booklet. The '\0' default is
        /// returned only if the lambda does not set the value.
        /// </summary>
        public char Booklet
        {
            get
            {
                char id = '\0';
                cbBooklet.InvokeIfRequired(c =>
                {
                    id = ((KeyValuePair<char, string>)c.SelectedItem).Key;
                });
                return id;
            }
        }

        /// <summary>
        /// Booklet label used in report requests and the student question analysis model; "A" is
        /// returned only if the lambda does not set it.
        /// </summary>
        public string BookletString
        {
            get
            {
                string value = "A";
                cbBooklet.InvokeIfRequired(c =>
                {
                    value = ((KeyValuePair<char, string>)c.SelectedItem).Value;
                });
                return value;
            }
        }

        /// <summary>
        /// These suggest boxes are created in code rather than the designer, and Initialize places
        /// and binds them.
        /// </summary>
        private readonly SuggestComboBox cbExam = new SuggestComboBox("SharedStr");
        private readonly SuggestComboBox cbTytExam = new SuggestComboBox("SharedStr");
        private readonly SuggestComboBox cbSharedExam = new SuggestComboBox();

        private ExamTypeModel ExamType => cmbExamType.SelectedItem as ExamTypeModel;
        private ExamModel Exam => cbExam.SelectedItem as ExamModel;
        private int CityId => Convert.ToInt32(cbCity.SelectedValue);
        private int DistrictId => Convert.ToInt32(cbDistrict.SelectedValue);
        private int SchoolId => Convert.ToInt32(cbSchool.SelectedValue);

        private ReportDefinition ReportDefinition
        {
            get
            {
                ReportDefinition value = null;
                cmbReportType.InvokeIfRequired(c => { value = c.SelectedValue as ReportDefinition; });
                return value;
            }
        }

        /// <summary>
        /// _examStatistics is what reports use and may hold joined AYT+TYT figures;
        /// _singleExamStatistics keeps the selected exam's own figures so that GetFilteredForms can
        /// restore them.
        /// </summary>
        private ExamStatistics _examStatistics;
        private ExamStatistics _singleExamStatistics;
        private List<StudentOpticalForm> _opticalForms;
        private List<SchoolResultModel> _schoolResults;
        private IEnumerable<string> _secondaryLessons;
        /// <summary>
        /// Holds the search text for SearchStudents, because SplashScreen.Show runs a parameterless
        /// action.
        /// </summary>
        private string searchKey;

        /// <summary>
        /// The handler is run once by hand so forms, classrooms and booklets are loaded for the
        /// initial exam selection.
        /// </summary>
        public ucReport()
        {
            InitializeComponent();
            Initialize();
            CbExamOnSelectedIndexChanged(this, null);
        }

        private void Initialize()
        {
            cbExam.FormattingEnabled = true;
            cbExam.Location = new System.Drawing.Point(150, 25);
            cbExam.Name = "cbExam";
            cbExam.PropertySelector = null;
            cbExam.Size = new System.Drawing.Size(430, 21);
            cbExam.SuggestBoxHeight = 96;
            cbExam.SuggestListOrderRule = null;
            cbExam.TabIndex = 6;
            cbExam.DisplayMember = "DetailedName";
            cbExam.ValueMember = "Id";
            tabPage1.Controls.Add(cbExam);
            // The data source is set before the selection handler is attached, so binding does not
            // fire CbExamOnSelectedIndexChanged; the constructor makes that first call instead.
            cbExam.InvokeIfRequired(c => { c.DataSource = Singleton<ExamService>.Instance.GetListWithFirstItemEmpty(); });
            cbExam.PropertySelector = collection => collection.Cast<ExamModel>().Select(p => p.Name);
            cbExam.SelectedIndexChanged += CbExamOnSelectedIndexChanged;

            cbSharedExam.FormattingEnabled = true;
            cbSharedExam.Location = new System.Drawing.Point(140, 20);
            cbSharedExam.Name = "cbExam";
            cbSharedExam.PropertySelector = null;
            cbSharedExam.Size = new System.Drawing.Size(430, 21);
            cbSharedExam.SuggestBoxHeight = 96;
            cbSharedExam.SuggestListOrderRule = null;
            cbSharedExam.DisplayMember = "DetailedName";
            cbSharedExam.ValueMember = "Id";
            tabSharedExamReports.Controls.Add(cbSharedExam);
            cbSharedExam.InvokeIfRequired(c =>
            {
                // Only shared exams plus the empty Id 0 entry are offered.
                c.DataSource = Singleton<ExamService>.Instance.GetListWithFirstItemEmpty()
                    .Where(e => e.Shared || e.Id == 0)
                    .ToList();
            });
            cbSharedExam.PropertySelector = collection => collection.Cast<ExamModel>().Select(p => p.Name);
            cbSharedExam.SelectedIndexChanged += CbSharedExamOnSelectedIndexChanged;

            cbTytExam.FormattingEnabled = true;
            cbTytExam.Location = new System.Drawing.Point(150, 245);
            cbTytExam.Name = "cbTytExam";
            cbTytExam.PropertySelector = null;
            cbTytExam.Size = new System.Drawing.Size(430, 21);
            cbTytExam.SuggestBoxHeight = 96;
            cbTytExam.SuggestListOrderRule = null;
            cbTytExam.TabIndex = 6;
            cbTytExam.DisplayMember = "DetailedName";
            cbTytExam.ValueMember = "Id";
            tabPage1.Controls.Add(cbTytExam);
            // Only TYT exams plus the empty entry; this box stays hidden until an AYT exam is
            // selected and serves as the secondary exam in GetFilteredForms.
            cbTytExam.InvokeIfRequired(c => { c.DataSource = Singleton<ExamService>.Instance.GetListWithFirstItemEmpty().Where(e => e.ExamTypeName == "TYT" || e.Id == 0).ToList(); });
            cbTytExam.PropertySelector = collection => collection.Cast<ExamModel>().Select(p => p.Name);
            lblTYT.Visible = cbTytExam.Visible = false;

            cbExport.SelectedIndex = 0;
            cmbReportType.DataSource = ReportDefinition.DefaultReportDefinitions;
            cbSharedExamReportType.DataSource = ReportDefinition.SharedReportDefinitions;
            cbOrder.DataSource = Order.DefaultItems;

            var examTypes = Singleton<ExamTypeService>.Instance.GetList().ToList();
            // The "Hepsi" entries use Id -1, which DisplayStudentReport treats as "any exam type"
            // and "any lesson".
            examTypes.Insert(0, new ExamTypeModel { Id = -1, Name = "Hepsi" });

            var lessons = Singleton<LessonService>.Instance.GetList().ToList();
            lessons.Insert(0, new LessonModel { Id = -1, Name = "Hepsi" });

            cmbExamType.DataSource = examTypes;
            cmbLesson.DataSource = lessons;

            // Non-admins lose the shared exam tab, so the shared report handlers can only be
            // reached in the admin role.
            if (!Context.InAdminRole)
            {
                tabControl1.TabPages.Remove(tabSharedExamReports);
            }
        }

        /// <summary>
        /// Loads the per-school results for the chosen shared exam and fills the city list from
        /// them; the city, district and school filters all work on _schoolResults.
        /// </summary>
        private void CbSharedExamOnSelectedIndexChanged(object sender, EventArgs e)
        {
            var examId = Convert.ToInt32(cbSharedExam.SelectedValue);

            SplashScreen.Show(() =>
            {
                _schoolResults = Singleton<SchoolResultService>.Instance.GetByExamId(examId);

                cbCity.InvokeIfRequired(c =>
                {
                    c.DataSource = Singleton<CityService>.Instance.GetCitiesBySchoolResults(_schoolResults);
                });
            });

            lblSchoolResultCount.Text = $"( Okul Sayisi : {_schoolResults.Count} )";
        }

        /// <summary>
        /// Changing the exam shows the TYT selector only for AYT exams and picks the order list
        /// that matches the exam kind.
        /// </summary>
        private void CbExamOnSelectedIndexChanged(object sender, EventArgs e)
        {
            var examId = Convert.ToInt32(cbExam.SelectedValue);

            try
            {
                lblTYT.Visible = cbTytExam.Visible = Exam.AytExam;

                if (Exam.AytExam)
                {
                    cbOrder.DataSource = Order.AytItems;
                }
                else if (Exam.TytExam)
                {
                    cbOrder.DataSource = Order.TytItems;
                }
                else
                {
                    cbOrder.DataSource = Order.DefaultItems;
                }
            }
            catch { lblTYT.Visible = false; }

            SplashScreen.Show(() => { FetchForms(examId); });

            // Both bind methods read _opticalForms, so they must run after FetchForms has loaded
            // the forms.
            BindClassrooms();
            BindBooklets();
        }

        /// <summary>
        /// Builds "Tümü" plus one entry per distinct booklet letter found in the loaded forms.
        /// </summary>
        private void BindBooklets()
        {
            cbBooklet.DataSource = new List<KeyValuePair<char, string>>
            {
                new KeyValuePair<char, string>(' ', "Tümü")
            }.Concat(_opticalForms.Select(o => new KeyValuePair<char, string>(o.Booklet, o.Booklet.ToString())).Distinct()).ToList();

            // Enabled only when there are two or more distinct booklets. Forms with booklets A and
            // B give 3 items and enable the box, while only A gives 2 items and disables it.
            cbBooklet.Enabled = cbBooklet.Items.Count > 2;
        }

        /// <summary>
        /// Builds "Hepsi" (-1) plus each distinct classroom id and name pair found in the loaded
        /// forms.
        /// </summary>
        private void BindClassrooms()
        {
            cbClass.DataSource = new List<KeyValuePair<int, string>>
            {
                new KeyValuePair<int, string>(-1, "Hepsi")
            }.Concat(_opticalForms.Select(o => new KeyValuePair<int, string>(o.ClassroomId, o.Classroom)).Distinct()).ToList();
        }

        /// <summary>
        /// Loads the forms and the statistics at the same time; each branch writes a different
        /// field. Parallel.Invoke returns only after both have finished, so the form count below
        /// reads the loaded list.
        /// </summary>
        private void FetchForms(int examId)
        {
            Parallel.Invoke(() =>
            {
                _opticalForms = Singleton<OpticalFormService>.Instance.GetStudentOpticalFormsByExamId(examId);
            },
            () =>
            {
                // Both statistics fields receive the same single-exam result; a later join
                // replaces only _examStatistics.
                _examStatistics = _singleExamStatistics = Singleton<ExamStatisticsService>.Instance.Get(examId);
            });

            lblFilterInfo.InvokeIfRequired(c => { c.Text = $"(Form Sayisi: {_opticalForms.Count})"; });
        }

        private void ucReport_Load(object sender, EventArgs e)
        {
            cbScale.DataSource = Scales.ToList();
            // Selects the second scale entry by default.
            cbScale.SelectedIndex = 1;
        }

        private void txtStudentSearch_Enter(object sender, EventArgs e)
        {
            // Clears the search box on focus.
            txtStudentSearch.Text = null;
        }

        private void txtStudentSearch_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter runs the same search as the button and marks the key as handled.
            if (e.KeyCode == Keys.Return)
            {
                btnStudentSearch_Click(sender, null);
                e.Handled = true;
            }
        }

        private void btnStudentSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // The key is trimmed and lowercased so that SearchStudents can match names
                // case-insensitively.
                searchKey = txtStudentSearch.Text.Trim().ToLower();

                // An empty key, or the placeholder prompt compared in lowercase, shows a warning
                // and does not search.
                if (string.IsNullOrEmpty(searchKey) || searchKey.Equals("Öğrenci No, Ad yada Soyad giriniz.".ToLower()))
                {
                    MB.Warn("EnterCriteria");
                    return;
                }

                SplashScreen.Show(SearchStudents);
            }
            catch (Exception ex)
            {
                MB.Error(ex);
            }
        }

        private void SearchStudents()
        {
            // Matches when the lowercased full name contains the key or the student number's text
            // contains it. For example, key "12" matches student number 1234.
            var students = Singleton<StudentService>.Instance.GetList().Where(s => s.FullName.ToLower().Contains(searchKey) || s.StudentNumber.ToString().Contains(searchKey)).ToList();
            cmbSelectStudent.InvokeIfRequired(c =>
            {
                c.DataSource = students;
            });
        }

        /// <summary>
        /// Returns the forms for the current classroom and booklet filters, first replacing the
        /// forms and statistics with joined AYT+TYT results when a TYT exam is chosen for an AYT
        /// exam.
        /// </summary>
        private IEnumerable<StudentOpticalForm> GetFilteredForms()
        {
            // 0 is the empty first entry, which means no secondary exam and so no join.
            var secondaryExamId = Convert.ToInt32(cbTytExam.SelectedValue);

            var forms = _opticalForms;

            // Reset on every call so lessons and statistics from an earlier AYT+TYT join do not
            // reach a report built without one.
            _secondaryLessons = new List<string>();
            _examStatistics = _singleExamStatistics;

            // Joins the AYT exam with the chosen TYT exam. Both the form set and _examStatistics
            // are replaced by the joined results.
            if (Exam.AytExam && secondaryExamId != 0)
            {
                var primaryExamId = Convert.ToInt32(cbExam.SelectedValue);

                SplashScreen.Show(() =>
                {
                    // The join result supplies both the forms returned below and the statistics,
                    // which then receive total averages before being stored in _examStatistics.
                    var result = Singleton<EvaluateService>.Instance.JoinAndEvaluate(primaryExamId, secondaryExamId);

                    forms = result.Forms;
                    _examStatistics = Singleton<ExamStatisticsService>.Instance.AddTotalAverages(result.ExamStatistics);

                    var secondaryForms = Singleton<OpticalFormService>.Instance.GetStudentOpticalFormsByExamId(secondaryExamId);
                    // The distinct lesson names in the TYT exam's forms are passed to
                    // ResultListModel.
                    _secondaryLessons = secondaryForms.SelectMany(f => f.Sections).Select(s => s.LessonName).Distinct();
                });
            }

            // The sequence is deferred, so ClassroomId and Booklet are read again each time it is
            // enumerated. -1 and ' ' let every classroom or booklet through.
            return forms.Where(o => (o.ClassroomId == ClassroomId || ClassroomId == -1) && (o.Booklet == Booklet || Booklet == ' '));
        }

        /// <summary>
        /// 0 in the city, district or school box means no filter on that level. The results come
        /// back sorted by ScoreAverage, highest first.
        /// </summary>
        private List<SchoolResultModel> GetFilteredSchoolResults()
        {
            return _schoolResults
                .Where(s => s.CityId == CityId || CityId == 0)
                .Where(s => s.DistrictId == DistrictId || DistrictId == 0)
                .Where(s => s.SchoolId == SchoolId || SchoolId == 0)
                .OrderByDescending(s => s.ScoreAverage)
                .ToList();
        }

        private void btnSharedReport_Click(object sender, EventArgs e)
        {
            var sharedOpticalExamId = Convert.ToInt32(cbSharedExam.SelectedValue);
            var sharedExam = cbSharedExam.SelectedItem as ExamModel;

            // The request record is filled before the report is built and saved only after
            // rendering; an early return for empty results saves nothing.
            var request = new ReportRequest()
            {
                ExamType = sharedExam.ExamTypeName,
                ExamId = sharedOpticalExamId,
                ExamName = sharedExam.DetailedExamTypeName,
                ExportType = cbSharedExamReportOutput.Selected.Name,
                ReportType = (cbSharedExamReportType.SelectedItem as ReportDefinition).Description,
                RequestDateTimeUtc = DateTime.UtcNow
            };

            var results = GetFilteredSchoolResults();

            if (!results.Any())
            {
                MB.Warn("NoSchoolResultsForReporting");
                return;
            }

            IReportModel model = null;

            var type = cbSharedExamReportType.SelectedValue as ReportDefinition;
            // Chooses the model class from the selected shared report definition; the list model
            // also carries the selected city and district names.
            if (type == ReportDefinition.SchoolExamResultListReport)
            {
                model = new SchoolExamResultListModel(
                    results,
                    (cbCity.SelectedItem as CityModel).Name,
                    (cbDistrict.SelectedItem as DistrictModel).Name,
                    cbSharedExam.SelectedItem as ExamModel);
            }

            else if (type == ReportDefinition.SchoolExamReport)
            {
                model = new SchoolExamReportModel(results, cbSharedExam.SelectedItem as ExamModel);
            }

            // The output choice is read before the splash action runs, and rendering takes place
            // inside that action.
            var exportType = cbSharedExamReportOutput.Selected;
            SplashScreen.Show(() =>
            {
                Singleton<ReportService>.Instance.Render(type, exportType, model);
            });

            request.ResponseDateTimeUtc = DateTime.UtcNow;
            Singleton<ReportRequestService>.Instance.Save(request);
        }

        private void btnPrintReport_Click(object sender, EventArgs e)
        {
            var examId = Convert.ToInt32(cbExam.SelectedValue);
            // The chosen exam id is stored in the shared Context before the report is built.
            Context.CurrentExamId = examId;

            var request = new ReportRequest()
            {
                Booklet = BookletString,
                Classroom = Classroom,
                ExamType = ExamType.Name,
                ExamId = examId,
                SecondaryExamId = Convert.ToInt32(cbTytExam.SelectedValue),
                ExamName = Exam.DetailedName,
                ExportType = cbExport.Selected.Name,
                ReportType = ReportDefinition.Description,
                RequestDateTimeUtc = DateTime.UtcNow
            };

            // Filtering may run the AYT+TYT join, which updates _examStatistics and
            // _secondaryLessons before the models below read them; the selected Order is then
            // applied to the filtered forms.
            var forms = GetFilteredForms();
            forms = Order.Apply(forms);

            // Stops with a warning when no forms remain, unless the report is the answer key
            // report.
            if (!Validate(forms))
            {
                return;
            }

            IReportModel model = null;

            if (ReportDefinition == ReportDefinition.ExamResultList)
            {
                model = new ResultListModel(forms, Order, Exam, Classroom, _secondaryLessons);
            }

            else if (ReportDefinition == ReportDefinition.StudentExamReport)
            {
                model = new StudentExamReportModel(forms, Order, _examStatistics);
            }

            else if (ReportDefinition == ReportDefinition.ClassComparisonReport)
            {
                model = new ClassComparisonModel(_examStatistics, forms);
            }

            else if (ReportDefinition == ReportDefinition.AnswerkeyReport)
            {
                // The answer key report loads the exam's answer key forms itself and does not use
                // the filtered student forms, which is why Validate lets it pass with no forms.
                model = new AnswerKeyReportModel(Singleton<OpticalFormService>.Instance.GetAnswerKeyOpticalForms(Convert.ToInt32(cbExam.SelectedValue)));
            }

            else if (ReportDefinition == ReportDefinition.QuestionAnalysisReport)
            {
                model = new QuestionAnalysisReportModel(forms, Classroom);
            }

            else if (ReportDefinition == ReportDefinition.StudentQuestionAnalysisReport)
            {
                model = new StudentQuestionAnalysisReportModel(forms, Classroom, BookletString);
            }

            var exportType = cbExport.Selected;
            // Half the selected scale percentage is passed on. For example, "% 150" gives 150 / 2
            // = 75.
            model.FontSizePercent = Convert.ToInt32(cbScale.SelectedValue) / 2;
            model.Html = exportType == ReportOutput.Html;

            // The Txt, VoccTxt and DatTxt outputs write the forms straight to a file through
            // ReportService and skip the model; every other output renders the model.
            if (exportType == ReportOutput.Txt)
            {
                var fileName = Singleton<ReportService>.Instance.ExportTxt(forms);

                MessageBox.Show("Raporunuz " + fileName + " adi ile masaustune kaydedilmistir", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (exportType == ReportOutput.VoccTxt)
            {
                var fileName = Singleton<ReportService>.Instance.ExportVoccTxt(forms);

                MessageBox.Show("Raporunuz " + fileName + " adi ile masaustune kaydedilmistir", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (exportType == ReportOutput.DatTxt)
            {
                var fileName = Singleton<ReportService>.Instance.ExportDat(forms);

                MessageBox.Show("Raporunuz " + fileName + " adi ile masaustune kaydedilmistir", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                SplashScreen.Show(() =>
                {
                    Singleton<ReportService>.Instance.Render(ReportDefinition, exportType, model);
                });
            }

            // The response time is taken after export or rendering, so the saved request covers
            // the whole run.
            request.ResponseDateTimeUtc = DateTime.UtcNow;
            Singleton<ReportRequestService>.Instance.Save(request);
        }

        /// <summary>
        /// Returns false, after warning the user, when no forms are left and the report is not the
        /// answer key report.
        /// </summary>
        private bool Validate(IEnumerable<StudentOpticalForm> filteredForms)
        {
            if ((!filteredForms.Any() && ReportDefinition != ReportDefinition.AnswerkeyReport))
            {
                MB.Warn("OpticalFormNotFound");
                return false;
            }

            return true;
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            if (cmbSelectStudent.SelectedValue == null)
            {
                MB.Warn("SelectStudentFirst");
                return;
            }

            // The student, output, exam type and lesson are read here on the calling thread, so
            // DisplayStudentReport works only from its parameters and reads no control state.
            var studentId = (int)cmbSelectStudent.SelectedValue;
            var exportType = cbStudentReportOutput.Selected;
            var examType = ExamType;
            var lessonId = (int)cmbLesson.SelectedValue;

            SplashScreen.Show(() => { DisplayStudentReport(exportType, studentId, examType, lessonId); });
        }

        /// <summary>
        /// Collects the student's forms from the exams that match the type and lesson filters,
        /// loads statistics for those exams, and renders the student report.
        /// </summary>
        private void DisplayStudentReport(ReportOutput exportType, int studentId, ExamTypeModel examType, int lessonId)
        {
            var request = new ReportRequest()
            {
                StudentId = studentId,
                LessonId = lessonId,
                StudentFullName = Singleton<StudentService>.Instance.GetList().First(s => s.Id == studentId).FullName,
                ExportType = exportType.Name,
                ReportType = ReportDefinition.StudentReport.Description,
                RequestDateTimeUtc = DateTime.UtcNow,
                ExamType = examType.Name
            };

            // Exam type -1 accepts every type. The lesson filter applies only to single-lesson
            // types, and lesson -1 then accepts every lesson.
            var examIds = Singleton<ExamService>.Instance.GetList()
                .Where(e => examType.Id == -1 || e.ExamTypeId == examType.Id)
                .Where(e => !examType.SingleLesson || (e.LessonId == lessonId || lessonId == -1))
                .Select(e => e.Id)
                .ToList();

            var forms = Singleton<OpticalFormService>.Instance.GetStudentOpticalFormsByStudentId(studentId)
                .Where(f => examIds.Contains(f.ExamId))
                .ToList();

            // When no forms match, the user is warned and no request is saved.
            if (!forms.Any())
            {
                MB.Warn("OpticalFormNotFound");
                return;
            }

            // Statistics are loaded once for each distinct exam among the student's forms.
            var statistics = Singleton<ExamStatisticsService>.Instance.GetList(forms.Select(f => f.ExamId).Distinct());

            StudentReportModel reportModel = new StudentReportModel(forms, statistics);
            Singleton<ReportService>.Instance.Render(ReportDefinition.StudentReport, exportType, reportModel);

            request.ResponseDateTimeUtc = DateTime.UtcNow;
            Singleton<ReportRequestService>.Instance.Save(request);
        }

        private void cmbExamType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The lesson selector is shown only for single-lesson exam types, matching the lesson
            // filter in DisplayStudentReport.
            lblLesson.Visible = cmbLesson.Visible = ExamType.SingleLesson;
        }

        private void cmbReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The classroom, booklet and order filters are hidden for the class comparison and
            // answer key reports. Ordering is disabled for the question analysis report.
            lblClassroom.Visible = cbClass.Visible = lblBooklet.Visible = cbBooklet.Visible = lblOrder.Visible = cbOrder.Visible = ReportDefinition != ReportDefinition.ClassComparisonReport && ReportDefinition != ReportDefinition.AnswerkeyReport;
            cbOrder.Enabled = ReportDefinition != ReportDefinition.QuestionAnalysisReport;
        }

        private void cbCity_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The district list comes from the selected city's Districts.
            cbDistrict.DataSource = (cbCity.SelectedItem as CityModel).Districts;
        }

        private void cbDistrict_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The schools offered are limited to the chosen city and district from the loaded
            // shared results, with 0 meaning any.
            var schools = _schoolResults.Where(s => (s.CityId == CityId || CityId == 0) && (s.DistrictId == DistrictId || DistrictId == 0)).ToList();
            // "Hepsi" uses SchoolId 0, which GetFilteredSchoolResults treats as every school.
            schools.Insert(0, new SchoolResultModel { SchoolId = 0, SchoolName = "Hepsi" });

            cbSchool.DataSource = schools;
        }

        private void cbScale_SelectedIndexChanged(object sender, EventArgs e)
        {
            var percent = Convert.ToInt32(cbScale.SelectedValue);
            // Point size is the rounded value of 8 × percent / 100. For example, 50 gives 4, 100
            // gives 8, 150 gives 12 and 200 gives 16.
            lblFontSize.Text = $"(Punto :{(int)Math.Round(8 * percent / 100f)})";
        }
    }
}
