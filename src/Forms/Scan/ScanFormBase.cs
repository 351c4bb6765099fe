/*
 * Runs a scanning session in which answer sheets read by the optical mark reader become student
 * forms for the exam chosen in the combo box. Start picks the optical form type, loads the answer
 * keys and the forms already stored for the exam, and configures the reader. Each FormRead event
 * checks the student and booklet, turns the marks into a StudentOpticalForm, scores it and makes
 * it the last item of _studentOpticalForms. Both grids read that shared list: grdForms lists every
 * form, and grdResult shows the last one per question, where it can be edited and rescored. Finish
 * saves every form and ends the session, and closing without finishing ends it with zero new
 * forms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using Serilog;
using PelroNia.Omr;
using PelroNia.Optic.Answer;
using PelroNia.Optic.Form;
using PelroNia.WinClient.Controls;
using PelroNia.WinClient.Extensions;
using PelroNia.WinClient.Infrastructure;
using PelroNia.WinClient.Properties;
using PelroNia.WinClient.Services;
using PelroNia.WinClient.Services.Exam;
using PelroNia.WinClient.Services.OpticalForm;
using PelroNia.WinClient.Services.Scan;
using PelroNia.WinClient.Services.Student;
using TOkuyucu;

namespace PelroNia.WinClient.Forms.Scan
{
	public class ScanFormBase : Form
	{
		protected Label lblFormType = new Label();
		protected Panel panel2 = new Panel();
		protected Panel panel3 = new Panel();
		protected DataGridView grdResult = new DataGridView();
		protected DataGridView grdForms = new DataGridView();
		protected Button btnClose = new Button();
		protected PictureBox pbToleranceInfo = new PictureBox();
		protected Button btnFinish = new Button();
		protected Button btnStart = new Button();
		protected Label lblOtherFormInfo = new Label();
		protected Label lblStudentLastName = new Label();
		protected Label lblStudentFirstName = new Label();
		protected Label lblSuccessPercentage = new Label();
		protected Label lblScore = new Label();
		protected Label lblNetCount = new Label();
		protected Label lblEmptyCount = new Label();
		protected Label lblFailCount = new Label();
		protected Label lblSuccessCount = new Label();
		protected PictureBox pbScannedImage = new PictureBox();
		protected PictureBox pbImage = new PictureBox();
		protected SoundPlayer _successSound = new SoundPlayer(Resources.success);
		protected SoundPlayer _errorSound = new SoundPlayer(Resources.error);
		/// <summary>
		/// Created in Initialize with the two picture boxes, and configured for the chosen form
		/// type only in StartScanning, so reads arrive after Start.
		/// </summary>
		protected OpticalMarkReader _opticalMarkReader;
		protected OpticalFormTypeModel _opticalFormType;
		protected ExamModel _exam;
		/// <summary>
		/// Null until a session exists; its Id goes onto each new form, and SaveResults clears it
		/// so closing does not end the session a second time.
		/// </summary>
		protected StartScanSessionCommand _scanSessionCommand;
		protected List<StudentModel> _students;
		/// <summary>
		/// Number of forms already stored for the exam when scanning started; SaveResults subtracts
		/// it to report how many were added.
		/// </summary>
		private int _initiallyLoadedFormCount;
		/// <summary>
		/// The last item is always the form shown in grdResult and the labels; AddStudentForm moves
		/// a rescanned student's form to the end.
		/// </summary>
		protected List<StudentOpticalForm> _studentOpticalForms;
		protected SuggestComboBox cbExam = new SuggestComboBox("SharedStr");
		/// <summary>
		/// One key per booklet; when there is exactly one key it is used for every booklet.
		/// </summary>
		protected List<AnswerKeyOpticalForm> _answerKeyOpticalForms;

		/// <summary>
		/// Starts with an empty list so the grids and handlers have a list before any exam is
		/// chosen.
		/// </summary>
		public ScanFormBase()
		{
			_studentOpticalForms = new List<StudentOpticalForm>();
		}

		/// <summary>
		/// Derived forms call this after their controls exist; it is skipped in the designer, where
		/// creating the reader and wiring events would run at design time.
		/// </summary>
		protected void Initialize()
		{
			if (DesignMode)
			{
				return;
			}
			_opticalMarkReader = new OpticalMarkReader(pbImage, pbScannedImage);
			_opticalMarkReader.FormRead += OpticalMarkReaderOnFormRead;
			AddExamComboBox();
			btnClose.Click += btnClose_Click;
			btnFinish.Click += btnFinish_Click;
			pbToleranceInfo.Click += pbToleranceInfo_Click;
			btnStart.Click += btnStart_Click;
			AddGridview();
			FormClosing += OnFormClosing;
		}

		/// <summary>
		/// Stops the reader and frees the sounds, then ends a session that is still open with zero
		/// saved forms.
		/// </summary>
		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			_opticalMarkReader?.Durdur();
			_errorSound?.Dispose();
			_successSound?.Dispose();

			//Not assigned when user can't start scanning
			if (_scanSessionCommand != null)
			{
				Singleton<ScanService>.Instance.End(_scanSessionCommand.Id, 0);
			}
		}

		/// <summary>
		/// Builds both grids in code: grdResult is editable for correcting the current form's
		/// marks, grdForms is read-only apart from its delete button column.
		/// </summary>
		private void AddGridview()
		{
			grdResult.AllowUserToAddRows = false;
			grdResult.AllowUserToDeleteRows = false;
			grdResult.AllowUserToResizeColumns = false;
			grdResult.AllowUserToResizeRows = false;
			grdResult.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			grdResult.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			grdResult.Dock = DockStyle.Fill;
			grdResult.Location = new Point(0, 0);
			grdResult.MultiSelect = false;
			grdResult.Name = "grdResult";
			grdResult.RowHeadersVisible = false;
			grdResult.ScrollBars = ScrollBars.Horizontal;
			grdResult.Size = new Size(1249, 158);
			grdResult.TabIndex = 0;
			grdResult.ReadOnly = false;
			panel2.Controls.Add(grdResult);

			grdResult.CellFormatting += GrdResult_CellFormatting;
			grdResult.DataError += GrdResultOnDataError;
			grdResult.CellValidating += GrdResultOnCellValidating;
			// After a mark is edited, the current form is rescored with the key for its booklet.
			// FillGrid is posted with BeginInvoke so the grid is rebound after this edit event has
			// returned rather than from inside it.
			grdResult.CellEndEdit += (sender, args) =>
			{
				var key = _answerKeyOpticalForms.Count == 1 ? _answerKeyOpticalForms.First() : _answerKeyOpticalForms.FirstOrDefault(a => a.Booklet == _studentOpticalForms.Last().Booklet);
				_studentOpticalForms.Last().Evaluate(key.IncorrectEliminationRate, key.ScoreFormulas);
				BeginInvoke(new MethodInvoker(FillGrid));
			};

			grdForms.AllowUserToAddRows = false;
			grdForms.AllowUserToDeleteRows = false;
			grdForms.AllowUserToResizeColumns = false;
			grdForms.AllowUserToResizeRows = false;
			grdForms.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			grdForms.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			grdForms.Dock = DockStyle.Fill;
			grdForms.Location = new Point(0, 0);
			grdForms.MultiSelect = false;
			grdForms.Name = "grdForms";
			grdForms.ScrollBars = ScrollBars.Horizontal;
			grdForms.Size = new Size(1249, 158);
			grdForms.TabIndex = 0;
			grdForms.CellClick += GrdFormsOnCellClick;
			grdForms.ScrollBars = ScrollBars.Both;
			grdForms.AlternatingRowsDefaultCellStyle.BackColor = Color.LightBlue;
			grdForms.ReadOnly = true;
			panel3.Controls.Add(grdForms);
		}

		/// <summary>
		/// Writes a typed mark into the current form's answer before the cell commits, so
		/// CellEndEdit can rescore it.
		/// </summary>
		private void GrdResultOnCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			if (!grdResult[e.ColumnIndex, e.RowIndex].IsInEditMode)
			{
				return;
			}

			// Only question columns have a numeric DataPropertyName (FillGrid names them "1", "2",
			// …); the first six summary columns fail this parse and are ignored.
			var isQuestionNo = int.TryParse(grdResult.Columns[e.ColumnIndex].DataPropertyName, out var questionNo);
			if (isQuestionNo)
			{
				var studentForm = _studentOpticalForms.Last();
				// Column 0 ("Ders") holds the lesson name, which identifies the section of the
				// last form that this row shows.
				var lessonName = grdResult[0, e.RowIndex].Value as string;
				var formSection = studentForm.Sections.FirstOrDefault(s => s.LessonName == lessonName);
				var answer = formSection?.Answers?.FirstOrDefault(a => a.QuestionNo == questionNo);
				if (answer != null)
				{
					// Only the first character of the typed text is taken as the answer; a cleared cell is
					// a blank, which counts as empty.
					answer.Answer = e.FormattedValue.ToString().DefaultIfEmpty(' ').First();
					// The key answer is rebuilt from the answer's own correct answer and subject,
					// so only the mark has changed when it is set again.
					answer.SetCorrectAnswer(new AnswerKeyQuestionAnswer(answer.QuestionNo, answer.CorrectAnswer) { SubjectId = answer.SubjectId, SubjectName = answer.SubjectName });
				}
			}
		}

		/// <summary>
		/// Conversion errors raised while editing are dropped and the edit is not cancelled.
		/// </summary>
		private void GrdResultOnDataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			e.ThrowException = false;
			e.Cancel = false;
		}

		/// <summary>
		/// Deletes a form when its "Delete" button cell is clicked and the user confirms.
		/// </summary>
		private void GrdFormsOnCellClick(object sender, DataGridViewCellEventArgs e)
		{
			// A header click (row -1) deletes nothing.
			if (e.RowIndex < 0 || e.ColumnIndex != grdForms.Columns["Delete"].Index)
			{
				return;
			}

			if (MB.Question(nameof(TOGlobal.Culture.ConfirmDeleteStudentForm)) == DialogResult.Yes)
			{
				// A DBNull Id marks a form scanned in this session and not yet stored; such a form
				// is only removed from the list.
				if (grdForms.Rows[e.RowIndex].Cells["Id"].Value.GetType() != typeof(DBNull))
				{
					var opticalFormId = (string)grdForms.Rows[e.RowIndex].Cells["Id"].Value;
					// The row is removed locally only once the stored form is deleted.
					var result = Singleton<OpticalFormService>.Instance.Delete(opticalFormId);
					if (!result.IsSuccess)
					{
						MB.Show(result);
						return;
					}
				}
				// Sira numbers the forms in the order BindFroms lists them, so it names the clicked
				// row's form even when two forms share a student number.
				var form = _studentOpticalForms.OrderByDescending(s => s.CreateDateTimeUtc).ElementAt((int)grdForms.Rows[e.RowIndex].Cells["Sira"].Value - 1);
				// Removes by reference, so only the clicked form goes even if another form is
				// equal in other respects.
				for (int i = 0; i < _studentOpticalForms.Count; i++)
				{
					if (_studentOpticalForms[i] == form)
					{
						_studentOpticalForms.RemoveAt(i);
						BindFroms();
						return;
					}
				}
			}
		}

		/// <summary>
		/// Question cells hold QuestionAnswer objects: green for correct, red for wrong, gray for
		/// any other result.
		/// </summary>
		private void GrdResult_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.Value is QuestionAnswer answer)
			{
				e.CellStyle.BackColor = answer.Result == QuestionAnswerResult.Success ? Color.Green : answer.Result == QuestionAnswerResult.Fail ? Color.Red : Color.Gray;
				e.CellStyle.ForeColor = Color.White;
			}
		}

		/// <summary>
		/// Adds the exam picker in code; it lists DetailedName and carries Id as its value.
		/// </summary>
		private void AddExamComboBox()
		{
			cbExam.FilterRule = null;
			cbExam.FormattingEnabled = true;
			cbExam.Location = new Point(60, 6);
			cbExam.Name = "cbExam";
			cbExam.PropertySelector = null;
			cbExam.Size = new Size(546, 21);
			cbExam.SuggestBoxHeight = 96;
			cbExam.SuggestListOrderRule = null;
			cbExam.TabIndex = 42;
			cbExam.DisplayMember = nameof(ExamModel.DetailedName);
			cbExam.ValueMember = nameof(ExamModel.Id);
			Controls.Add(cbExam);
			// Suggestions are matched against the plain exam Name, not the detailed text that is
			// displayed.
			cbExam.PropertySelector = collection => collection.Cast<ExamModel>().Select(p => p.Name);
			cbExam.SelectedIndexChanged += CbExamOnSelectedIndexChanged;
		}

		/// <summary>
		/// Choosing an exam shows its stored forms and form type name before scanning starts. First
		/// throws if no form type has the exam's code.
		/// </summary>
		private void CbExamOnSelectedIndexChanged(object sender, EventArgs e)
		{
			_exam = cbExam.SelectedItem as ExamModel;
			if (_exam == null)
			{
				return;
			}

			_studentOpticalForms = Singleton<OpticalFormService>.Instance.GetStudentOpticalFormsByExamId(_exam.Id);

			// The form type is found by matching its Code with the exam's ApplicableFormTypeCode.
			lblFormType.Text = Singleton<OpticalFormTypeService>.Instance.GetList().First(o => o.Code == _exam.ApplicableFormTypeCode).Name;
			BindFroms();
		}

		/// <summary>
		/// Handles one read sheet. A bad student number or a booklet without a key plays the error
		/// sound and drops the read.
		/// </summary>
		private void OpticalMarkReaderOnFormRead(object sender, FormReadEventArgs e)
		{
			if (e.InvalidStudentNumber)
			{
				_errorSound.Play();
				return;
			}

			// The booklet is only checked against the keys when there is more than one key; a
			// single key serves any booklet.
			if (_answerKeyOpticalForms.Count > 1)
			{
				if (!_answerKeyOpticalForms.Select(a => a.Booklet).Contains(e.Booklet))
				{
					_errorSound.Play();
					MB.Warn(nameof(TOGlobal.Culture.BookletNotMarked));
					return;
				}
			}

			// The success sound plays before the student lookup, so a read can still be dropped
			// after it if no student is created.
			_successSound.Play();

			// Returns false when the student is still unknown after the new-student dialog.
			if (!EnsureStudentExists(e.StudentNumber))
			{
				return;
			}

			AddStudentForm(e);

			FillGrid();
		}

		/// <summary>
		/// Rebuilds grdForms from _studentOpticalForms as a DataTable, with one "Net" column per
		/// lesson.
		/// </summary>
		private void BindFroms()
		{
			var dtForms = new DataTable();
			dtForms.Columns.Add("Sira", typeof(int));
			dtForms.Columns.Add("Ogrenci No", typeof(int));
			dtForms.Columns.Add("Adi Soyadi", typeof(string));
			dtForms.Columns.Add("Sinif", typeof(string));
			dtForms.Columns.Add("Id", typeof(string));
			dtForms.Columns.Add("Kitapcik", typeof(char));

			// Lesson columns are taken from all forms, ordered by ListOrder, without duplicates; a
			// form that lacks a lesson leaves that cell empty.
			var lessonNames = _studentOpticalForms.SelectMany(l => l.Sections).OrderBy(s => s.ListOrder).Select(s => s.LessonName)
				.Distinct();
			foreach (var lessonName in lessonNames)
			{
				dtForms.Columns.Add(lessonName + " Net", typeof(float));
			}

			dtForms.Columns.Add("Toplam Net", typeof(float));

			var count = 1;
			// Newest first, so Sira 1 is the latest form; GrdFormsOnCellClick uses the same
			// ordering to find a form from its Sira.
			foreach (var optikFormu in _studentOpticalForms.OrderByDescending(s => s.CreateDateTimeUtc))
			{
				var row = dtForms.NewRow();
				row["Sira"] = count++;
				row["Ogrenci No"] = optikFormu.StudentNumber;
				row["Adi Soyadi"] = optikFormu.StudentFirstName + " " + optikFormu.StudentLastName;
				row["Sinif"] = optikFormu.Classroom;
				row["Kitapcik"] = optikFormu.Booklet;
				row["Id"] = optikFormu.Id;

				foreach (var formSection in optikFormu.Sections.OrderBy(s => s.ListOrder))
				{
					row[formSection.LessonName + " Net"] = formSection.Net;
				}

				row["Toplam Net"] = optikFormu.Net;
				dtForms.Rows.Add(row);
			}

			grdForms.InvokeIfRequired(c =>
			{
				// Under Mono clearing the columns under a current cell throws (a row deleted from its
				// own Sil cell).
				c.CurrentCell = null;
				c.Columns.Clear();
				c.DataSource = dtForms;
				c.Columns["Id"].Visible = false;
				c.Columns["Sira"].FillWeight = 40;

				for (int i = 0; i < c.ColumnCount; i++)
				{
					c.Columns[i].SortMode = DataGridViewColumnSortMode.Automatic;
					c.ReadOnly = true;
					if (c.Columns[i].ValueType == typeof(float))
					{
						// Net values show up to two decimals with no trailing zeros, for example
						// 12.50 as "12.5" and 7 as "7".
						c.Columns[i].DefaultCellStyle.Format = "#0.##";
					}
				}
				// The delete button column is added after binding, so it comes last and is not
				// part of the DataTable.
				c.Columns.Add(new DataGridViewButtonColumn
				{
					UseColumnTextForButtonValue = true,
					HeaderText = "Sil",
					Text = "Sil",
					Name = "Delete",
					FillWeight = 50
				});
			});
		}

		/// <summary>
		/// Shows the last form in grdResult: one row per section with its counts, Net and success
		/// rate, followed by one cell per question.
		/// </summary>
		private void FillGrid()
		{
			var dtAnswer = new DataTable();
			dtAnswer.Columns.Add("Ders", typeof(string));
			dtAnswer.Columns.Add("Doğru", typeof(int));
			dtAnswer.Columns.Add("Yanlış", typeof(int));
			dtAnswer.Columns.Add("Boş", typeof(int));
			dtAnswer.Columns.Add("Net", typeof(string));
			dtAnswer.Columns.Add("Başarı (%)", typeof(int));
			// Under Mono a typed mark reaches the answer column as text, which it cannot hold, and the
			// cell stays in edit mode. The cell keeps its answer, which CellValidating has changed.
			dtAnswer.ColumnChanging += (sender, args) => { if (args.ProposedValue is string && args.Column.DataType == typeof(QuestionAnswer)) args.ProposedValue = args.Row[args.Column]; };

			// Throws if the list is empty; it is called only after a form has been added or
			// edited.
			var studentOpticalForm = _studentOpticalForms.Last();
			// The question columns follow the longest section: with sections of 20 and 40 answers
			// there are 40 columns, "1" to "40", 46 in all, and the shorter row leaves columns
			// 21–40 empty.
			var maxQuestionCount = studentOpticalForm.Sections.Select(s => s.Answers.Count).DefaultIfEmpty(0).Max();
			for (int i = 1; i <= maxQuestionCount; i++)
			{
				dtAnswer.Columns.Add(i.ToString(), typeof(QuestionAnswer));
			}

			foreach (var section in studentOpticalForm.Sections)
			{
				var row = dtAnswer.NewRow();
				row[0] = section.LessonName;
				row[1] = section.CorrectCount;
				row[2] = section.WrongCount;
				row[3] = section.EmptyCount;
				row[4] = section.Net.ToString("0.##");
				row[5] = section.SuccessPercent;

				// Answers start at index 6, after the six summary columns added above.
				int i = 6;
				foreach (var answer in section.Answers)
				{
					row[i++] = answer;
				}

				dtAnswer.Rows.Add(row);
			}

			grdResult.InvokeIfRequired(c =>
			{
				c.DataSource = dtAnswer;
				foreach (DataGridViewColumn column in c.Columns)
				{
					column.SortMode = DataGridViewColumnSortMode.NotSortable;
				}
			});
		}

		/// <summary>
		/// Loads the exam list into the combo box and the student list; any failure is shown in an
		/// error box.
		/// </summary>
		protected void Bind()
		{
			try
			{
				cbExam.InvokeIfRequired(c => c.DataSource = Singleton<ExamService>.Instance.GetList());

				_students = Singleton<StudentService>.Instance.GetList();

				Singleton<OpticalFormTypeService>.Instance.GetList();
			}
			catch (Exception ex)
			{
				MB.Error(ex);
			}
		}

		/// <summary>
		/// If the number is unknown, the new-student dialog opens with it prefilled; the list is
		/// then reloaded, and true is returned only if the number now exists.
		/// </summary>
		private bool EnsureStudentExists(int studentNumber)
		{
			if (_students.Any(s => s.StudentNumber == studentNumber))
			{
				return true;
			}

			using (var frmNewStudent = new PelroNia.WinClient.Forms.Student.frmNewStudent(studentNumber))
			{
				frmNewStudent.ShowDialog();
				frmNewStudent.Close();
			}

			_students = Singleton<StudentService>.Instance.GetList();
			return _students.Any(s => s.StudentNumber == studentNumber);
		}

		/// <summary>
		/// Called after EnsureStudentExists, so at least one student has the number.
		/// </summary>
		private StudentModel GetStudent(int studentNumber)
		{
			var students = _students.Where(s => s.StudentNumber == studentNumber).ToList();
			if (students.Count == 1)
			{
				return students.First();
			}
			var firstForm = _studentOpticalForms.FirstOrDefault();
			// When several students share a number, the one whose grade equals the first form's
			// grade is preferred, otherwise the first match.
			return (firstForm == null ? null : students.FirstOrDefault(s => s.ClassroomGrade == firstForm.Grade)) ?? students.First();
		}

		/// <summary>
		/// Builds a form from the user context, the exam, the session and the student, fills it
		/// from the marks and adds it as the current form.
		/// </summary>
		private void AddStudentForm(FormReadEventArgs e)
		{
			var student = GetStudent(e.StudentNumber);
			var form = new StudentOpticalForm(e.Booklet)
			{
				CityId = Context.User.CityId,
				CityName = Context.User.CityName,
				Classroom = student.Classroom,
				Grade = student.ClassroomGrade,
				ClassroomId = student.ClassroomId,
				DistrictName = Context.User.DistrictName,
				DistrictId = Context.User.DistrictId,
				ExamId = _exam.Id,
				ExamDate = _exam.ExamDate,
				ExamName = _exam.Name,
				SchoolName = Context.User.SchoolName,
				ScanSessionReportId = _scanSessionCommand.Id,

				StudentNumber = student.StudentNumber,
				StudentLastName = student.LastName,
				StudentFirstName = student.FirstName,
				CitizenshipIdentity = student.CitizenshipIdentity,
				StudentId = student.Id
			};

			// Same key choice as FormRead: the single key, or the key for the read booklet; no
			// match warns and adds nothing.
			var answerKeyForm = _answerKeyOpticalForms.Count == 1 ? _answerKeyOpticalForms.First() : _answerKeyOpticalForms.FirstOrDefault(a => a.Booklet == e.Booklet);
			if (answerKeyForm == null)
			{
				MB.Warn(nameof(TOGlobal.Culture.BookletNotMarked));
				return;
			}

			var answers = PreProcessAnswers(e, answerKeyForm);
			form.SetFromScanOutput(new ScanOutput(answers, e.Part, e.StudentNumber, e.Booklet), answerKeyForm);

			// If the read part matched no sections and the part is 0, the marks are read again as
			// the part of the key's first section.
			if (form.Sections.Count == 0 && e.Part == 0)
			{
				form.SetFromScanOutput(new ScanOutput(answers, answerKeyForm.Sections.First().FormPart, e.StudentNumber, e.Booklet), answerKeyForm);
			}

			// A student already in the list (for example, the other part of a two-part sheet) gets
			// the new sections merged into the existing form. All of that student's entries are
			// removed, and the merged form is added again at the end.
			var existingForm = _studentOpticalForms.FirstOrDefault(f => f.StudentId == form.StudentId);
			if (existingForm != null)
			{
				existingForm.AddSections(form.Sections);
				_studentOpticalForms.RemoveAll(f => f.StudentId == existingForm.StudentId);
				existingForm.Booklet = form.Booklet;
				form = existingForm;
			}

			form.Evaluate(answerKeyForm.IncorrectEliminationRate, answerKeyForm.ScoreFormulas);

			// Compares the grade with the form that was previously last, after the student's old
			// entry has been removed.
			if (_studentOpticalForms.Count > 0 && _studentOpticalForms.Last().Grade != form.Grade)
			{
				MB.Warn(nameof(TOGlobal.Culture.StudentOpticalFormGradeMismatch));
			}
			_studentOpticalForms.Add(form);
			DisplayReadForm();
			BindFroms();
		}

		/// <summary>
		/// Shapes the raw marks so that, in order, they line up with the answer key's sections.
		/// </summary>
		private IEnumerable<char> PreProcessAnswers(FormReadEventArgs e, AnswerKeyOpticalForm answerKeyForm)
		{
			IEnumerable<char> answers = e.Marks;
			if (_opticalFormType.Code == "FrmLgsTwoPiece")
			{
				if (e.Part == 1)
				{
					// For part 1 of "FrmLgsTwoPiece", marks 30–39 are dropped: 90 marks become the
					// first 30 followed by the last 50.
					answers = e.Marks.Take(30).Concat(e.Marks.Skip(40));
				}
			}

			//Multipart scanning can return either more sections or sections without answers.
			if (_opticalFormType.Code == "FrmLgsTwoPiece")
			{
				var applicableSections = _opticalFormType.FormLessonSections.Where(fs => fs.FormPart == e.Part);
				var answerKeySectionsPart = answerKeyForm.Sections.Where(fs => fs.FormPart == e.Part);
				// Only the sections of the read part are compared, and marks are removed only when
				// the form type has more of them than the key.
				if (applicableSections.Count() != answerKeySectionsPart.Count())
				{
					// Walks the form type's sections in order. A section the key has advances
					// startIndex by its size, and a missing section's marks are cut at startIndex.
					// With sections A(20), B(20) and C(10) and a key holding A and C, marks 20–39
					// are removed and C then starts at 20.
					int startIndex = 0;
					foreach (var section in applicableSections)
					{
						if (answerKeySectionsPart.Any(s => s.LessonId == section.LessonId))
						{
							startIndex += section.MaxQuestionCount;
						}
						else
						{
							answers = answers.Take(startIndex).Concat(answers.Skip(startIndex + section.MaxQuestionCount));
						}
					}
				}
			} else if (_opticalFormType.FormLessonSections.Count != answerKeyForm.Sections.Count && _opticalFormType.Code != "FrmLgsTwoPiece")
			{
				// Same removal over all of the form type's sections, for other form types whose
				// section count differs from the key's.
				int startIndex = 0;
				foreach (var section in _opticalFormType.FormLessonSections)
				{
					if (answerKeyForm.Sections.Any(s => s.LessonId == section.LessonId))
					{
						startIndex += section.MaxQuestionCount;
					}
					else
					{
						answers = answers.Take(startIndex).Concat(answers.Skip(startIndex + section.MaxQuestionCount));
					}
				}
			}
			return answers;
		}

		/// <summary>
		/// Shows the last form's student, class, booklet and scores in the labels.
		/// </summary>
		private void DisplayReadForm()
		{
			var latestForm = _studentOpticalForms.Last();
			lblStudentFirstName.InvokeIfRequired(c => c.Text = latestForm.StudentFirstName);
			lblStudentLastName.InvokeIfRequired(c => c.Text = latestForm.StudentLastName);
			lblOtherFormInfo.InvokeIfRequired(c => c.Text =
				$"{latestForm.Classroom} - {latestForm.StudentNumber} - {latestForm.Booklet} KİTAPÇIĞI"
				);
			lblSuccessCount.InvokeIfRequired(c => c.Text = latestForm.CorrectCount.ToString());
			lblFailCount.InvokeIfRequired(c => c.Text = latestForm.WrongCount.ToString());
			lblEmptyCount.InvokeIfRequired(c => c.Text = latestForm.EmptyCount.ToString());
			lblNetCount.InvokeIfRequired(c => c.Text = latestForm.Net.ToString("0.##"));
			lblSuccessPercentage.InvokeIfRequired(c => c.Text = latestForm.SuccessPercent.ToString("0.#"));
			lblScore.InvokeIfRequired(c => c.Text = latestForm.Score.ToString("0.##"));
		}

		/// <summary>
		/// Runs the derived hook, saves under the splash screen, clears the display and closes the
		/// form.
		/// </summary>
		private void btnFinish_Click(object sender, EventArgs e)
		{
			OnFinishScanning();

			btnFinish.Enabled = false;
			btnStart.Enabled = false;
			SplashScreen.Show(SaveResults);
			MB.Info(nameof(TOGlobal.Culture.ScanResultsSaved));

			lblStudentFirstName.InvokeIfRequired(c => c.Text = string.Empty);
			lblStudentLastName.InvokeIfRequired(c => c.Text = string.Empty);
			lblOtherFormInfo.InvokeIfRequired(c => c.Text = string.Empty);
			lblSuccessCount.InvokeIfRequired(c => c.Text = string.Empty);
			lblFailCount.InvokeIfRequired(c => c.Text = string.Empty);
			lblEmptyCount.InvokeIfRequired(c => c.Text = string.Empty);
			lblNetCount.InvokeIfRequired(c => c.Text = string.Empty);
			lblSuccessPercentage.InvokeIfRequired(c => c.Text = string.Empty);
			lblScore.InvokeIfRequired(c => c.Text = string.Empty);
			grdResult.DataSource = null;

			Close();
		}

		/// <summary>
		/// Ends the session with the number of new forms, for example 15 now less 12 loaded gives
		/// 3, then saves every form in the list, including those that were loaded.
		/// </summary>
		private void SaveResults()
		{
			Singleton<ScanService>.Instance.End(_scanSessionCommand.Id, _studentOpticalForms.Count - _initiallyLoadedFormCount);
			if (_studentOpticalForms.Any())
			{
				Singleton<OpticalFormService>.Instance.Save(_studentOpticalForms);
			}

			// Cleared so OnFormClosing does not end the session again with zero.
			_scanSessionCommand = null;
		}

		/// <summary>
		/// Shows help text about the reading sensitivity setting.
		/// </summary>
		private void pbToleranceInfo_Click(object sender, EventArgs e)
		{
			MessageBox.Show("Okuma hassasiyetinin önerilen ve varsayılan değeri 350’dir." + Environment.NewLine +
				"Silik ve soluk optik işaretlemeleri okumak için hassasiyet ayarını yavaş yavaş sağa doğru kaydırarak değerin 350 altına düşmesini sağlayın ve okumayı gözlemleyin. 200 - 300 arası değerler yeterli olacaktır. Karalama yuvarlakları dışına taşmış optik işaretlemelerini okumak için hassasiyet ayarını yavaş yavaş SOLA doğru kaydırarak değerin 350 üzerine çıkmasını sağlayın ve okumayı gözlemleyin. 400 - 600 arası değerler yeterli olacaktır.Ayarlar sadece o anki tarama işlemini bitirinceye kadar geçerlidir, kaydedilmez.",
				"Okuma Hassasiyeti", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void btnStart_Click(object sender, EventArgs e)
		{
			// The exam is taken as the box shows it, since erasing its text changes no selection.
			// A derived class can veto starting, in which case the exam choice stays editable.
			_exam = cbExam.SelectedItem as ExamModel;
			if (!OnStartScanning())
			{
				return;
			}

			cbExam.Enabled = false;
			btnStart.Enabled = false;
			btnFinish.Enabled = true;

			// Throws if no exam type has the exam's ExamTypeId.
			var examType = Singleton<ExamTypeService>.Instance.GetList().First(et => et.Id == _exam.ExamTypeId);
			// Shared exams whose type allows several form types ask the user to pick one; with a
			// single one, that one is taken. Non-shared exams get theirs in StartScanning.
			if (_exam.Shared && examType.OpticalFormTypes.Count > 1)
			{
				// The form type is whatever the selection dialog holds once it closes.
				using (var frmOpticalFormSelection = new OpticalFormSelectionForm(examType.OpticalFormTypes))
				{
					frmOpticalFormSelection.ShowDialog();
					_opticalFormType = frmOpticalFormSelection.OpticalFormTypeModel;
				}
			}
			else if (_exam.Shared)
			{
				_opticalFormType = examType.OpticalFormTypes.Single();
			}

			SplashScreen.Show(StartScanning);
		}

		/// <summary>
		/// For shared exams, each key section takes its FormPart from the form type's section whose
		/// Lesson matches its LessonName by deterministic hash; First throws when none matches.
		/// </summary>
		private void FixSections()
		{
			if (_exam.Shared)
			{
				foreach (var section in _answerKeyOpticalForms.SelectMany(answerKeyForm => answerKeyForm.Sections))
				{
					section.FormPart = _opticalFormType.FormLessonSections
						.First(o => o.Lesson.GetDeterministicHashCode() == section.LessonName.GetDeterministicHashCode())
						.FormPart;
				}
			}
		}

		/// <summary>
		/// Runs under the splash screen. It reads the exam again and sets the form type for
		/// non-shared exams, then loads the keys and stored forms and configures the reader. The
		/// derived OnStart hook runs last.
		/// </summary>
		private void StartScanning()
		{
			cbExam.InvokeIfRequired(c => _exam = c.SelectedItem as ExamModel);

			if (_exam == null)
			{
				MB.Warn(nameof(TOGlobal.Culture.ChooseExam));
				return;
			}

			Context.CurrentExamId = _exam.Id;

			if (!_exam.Shared)
			{
				_opticalFormType = Singleton<OpticalFormTypeService>.Instance.GetList().First(o => o.Code == _exam.ApplicableFormTypeCode);
			}

			_answerKeyOpticalForms = Singleton<OpticalFormService>.Instance.GetAnswerKeyOpticalForms(_exam.Id);
			// Needs _opticalFormType, which is set above or in btnStart_Click.
			FixSections();

			_studentOpticalForms = Singleton<OpticalFormService>.Instance.GetStudentOpticalFormsByExamId(_exam.Id);
			BindFroms();

			_opticalMarkReader.LoadConfiguration(_opticalFormType.Configuration);
			// Recorded after the stored forms are loaded, so only forms scanned from here on count
			// as new.
			_initiallyLoadedFormCount = _studentOpticalForms.Count;

			if (Context.IsDemo)
			{
				Log.Warning("Demo user is scanning. WTF?");
			}

			OnStart();
		}

		/// <summary>
		/// Hook run before results are saved on Finish.
		/// </summary>
		protected virtual void OnFinishScanning()
		{
		}

		/// <summary>
		/// Hook whose false return stops Start with the exam choice still editable.
		/// </summary>
		protected virtual bool OnStartScanning()
		{
			return true;
		}

		/// <summary>
		/// Hook run once the reader is configured and the stored forms are shown.
		/// </summary>
		protected virtual void OnStart()
		{
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
