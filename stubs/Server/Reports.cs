// Stand-in server (see Program.cs): the report API's statistics and school results, and the
// report renderer (jsreport).
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using PelroNia.Optic;
using PelroNia.Optic.Form;

namespace PelroNia.StandIn
{
    /// <summary>
    /// Stand-in for the report API's exam statistics, AYT+TYT join, school results and report
    /// requests, all computed from the stored forms with the Optic library, and for the report
    /// renderer (jsreport), which answers an HTML page naming the template and listing its data.
    /// </summary>
    public static class Reports
    {
        public static void MapReports(this WebApplication app, Store store)
        {
            app.MapGet("/api/v1/exam-statistics/{examId:int}", (HttpContext context, int examId) =>
                Results.Json(Statistics(examId, Own(examId, store.Account(context).Id)), Http.Json));

            app.MapGet("/api/v1/exam-statistics", (HttpContext context, int[] examIds) =>
            {
                var account = store.Account(context);
                return Results.Json(examIds.Select(id => Statistics(id, Own(id, account.Id))), Http.Json);
            });

            app.MapGet("/api/v1/evaluate", (HttpContext context, int primaryExamId, int secondaryExamId) =>
            {
                var account = store.Account(context);
                var forms = Join(Exams.Find(account, primaryExamId), secondaryExamId);
                var own = forms.Where(f => f.Account == account.Id).Select(f => f.Form).ToList();
                return Results.Json(new { examStatistics = Statistics(primaryExamId, own), forms = own }, Http.Json);
            });

            app.MapGet("/api/v1/school-results/{examId:int}", (HttpContext context, int examId) =>
            {
                Exams.Find(store.Account(context), examId);
                return Results.Json(SchoolResults(store, examId), Http.Json);
            });

            app.MapPost("/api/v1/report-requests", async (HttpContext context) =>
            {
                store.Account(context).Table("report-requests").Add(await context.Body<JsonObject>());
                return Http.Ok();
            });

            app.MapPost("/api/report", async (HttpContext context) =>
            {
                var request = await context.Body<JsonObject>();
                var template = request["template"];
                var html = new StringBuilder()
                    .Append("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>").Append(Encode(template?["name"])).Append("</title></head><body>")
                    .Append("<h1>").Append(Encode(template?["name"])).Append("</h1>")
                    .Append("<p>recipe: ").Append(Encode(template?["recipe"])).Append(", options: ").Append(Encode(request["options"])).Append("</p>")
                    .Append("<pre>").Append(Encode(request["data"])).Append("</pre></body></html>");
                return Results.Text(html.ToString(), "text/html; charset=utf-8");
            });
        }

        private static string Encode(JsonNode node) =>
            WebUtility.HtmlEncode(node is JsonValue ? node.ToString() : node?.ToJsonString(new JsonSerializerOptions { WriteIndented = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));

        /// <summary>
        /// Every account's stored forms of the exam with their owners' account ids.
        /// </summary>
        private static List<(int Account, StudentOpticalForm Form)> Stored(int examId)
        {
            lock (Forms.Rows)
            {
                return Forms.Rows
                    .Where(r => (int)r["examId"] == examId)
                    .Select(r => ((int)r["accountId"], r.Deserialize<StudentOpticalForm>(Http.Json)))
                    .ToList();
            }
        }

        private static List<StudentOpticalForm> Own(int examId, int accountId) =>
            Stored(examId).Where(f => f.Account == accountId).Select(f => f.Form).ToList();

        /// <summary>
        /// The averages of the forms: of the score, and per classroom of the score, the attendance
        /// and each lesson's net and success. Lessons are keyed by the hash of their name; the
        /// totals are left to the client.
        /// </summary>
        public static object Statistics(int examId, List<StudentOpticalForm> forms)
        {
            return new
            {
                examId,
                averageScore = forms.Count > 0 ? forms.Average(f => f.Score) : 0,
                classroomAverageScores = forms.GroupBy(f => f.ClassroomId).ToDictionary(c => c.Key, c => c.Average(f => f.Score)),
                classroomAttendanceCounts = forms.GroupBy(f => f.ClassroomId).ToDictionary(c => c.Key, c => c.Count()),
                sectionAverages = forms
                    .SelectMany(f => f.Sections.Select(s => (f.ClassroomId, Section: s)))
                    .GroupBy(s => s.Section.LessonName)
                    .ToDictionary(l => l.Key.GetDeterministicHashCode().ToString(), l => new
                    {
                        classroomNets = l.GroupBy(s => s.ClassroomId).ToDictionary(c => c.Key, c => c.Average(s => s.Section.Net)),
                        classroomSuccessPercents = l.GroupBy(s => s.ClassroomId).ToDictionary(c => c.Key, c => c.Average(s => s.Section.SuccessPercent))
                    })
            };
        }

        /// <summary>
        /// Every account's forms of the AYT exam, each with the sections of the same student's
        /// form of the TYT exam added (when there is one), evaluated again with the AYT key of its
        /// booklet, so the AYT scores count the TYT nets, and ranked among themselves.
        /// </summary>
        public static List<(int Account, StudentOpticalForm Form)> Join(JsonObject primaryExam, int secondaryExamId)
        {
            var keys = primaryExam["answerKeyOpticalForms"].Deserialize<List<AnswerKeyOpticalForm>>(Http.Json);
            var secondary = Stored(secondaryExamId);
            var forms = Stored((int)primaryExam["id"]);
            foreach (var (account, form) in forms)
            {
                var other = secondary.FirstOrDefault(s => s.Account == account && s.Form.StudentId == form.StudentId).Form;
                if (other != null)
                {
                    form.AddSections(other.Sections);
                }

                var key = keys.FirstOrDefault(k => k.Booklet == form.Booklet) ?? keys.First();
                form.Evaluate(key.IncorrectEliminationRate, key.ScoreFormulas);
            }

            Forms.SetOrders(forms.Select(f => f.Form).ToList());
            return forms;
        }

        /// <summary>
        /// One row per school (account) with forms of the exam: its averages, and its rank by
        /// average score, and by each lesson's average net, among the schools of its district, of
        /// its city and of all. The district, city and general lesson averages are over students.
        /// </summary>
        public static List<object> SchoolResults(Store store, int examId)
        {
            var forms = Stored(examId);
            var schools = forms.GroupBy(f => f.Account).Select(s => new
            {
                Account = store.Accounts.First(a => a.Id == s.Key),
                Forms = s.Select(f => f.Form).ToList()
            }).ToList();

            int Rank(float value, IEnumerable<float> values) => 1 + values.Count(v => v > value);
            float Score(IEnumerable<StudentOpticalForm> of) => of.Average(f => f.Score);
            float Net(IEnumerable<StudentOpticalForm> of, string lesson) =>
                of.SelectMany(f => f.Sections).Where(s => s.LessonName == lesson).Select(s => s.Net).DefaultIfEmpty().Average();

            return schools.Select(school =>
            {
                var account = school.Account;
                var district = schools.Where(s => s.Account.DistrictId == account.DistrictId).ToList();
                var city = schools.Where(s => s.Account.CityId == account.CityId).ToList();

                return (object)new
                {
                    id = Guid.NewGuid(),
                    examId,
                    schoolId = account.Id,
                    account.SchoolName, account.CityId, account.CityName, account.DistrictId, account.DistrictName,
                    classroomCount = school.Forms.Select(f => f.ClassroomId).Distinct().Count(),
                    studentCount = school.Forms.Count,
                    scoreAverage = Score(school.Forms),
                    successPercent = school.Forms.Average(f => f.SuccessPercent),
                    districtOrder = Rank(Score(school.Forms), district.Select(s => Score(s.Forms))),
                    cityOrder = Rank(Score(school.Forms), city.Select(s => Score(s.Forms))),
                    generalOrder = Rank(Score(school.Forms), schools.Select(s => Score(s.Forms))),
                    createdOnUtc = DateTime.UtcNow,
                    sections = school.Forms.SelectMany(f => f.Sections).GroupBy(s => s.LessonName).Select(lesson => new
                    {
                        lessonName = lesson.Key,
                        questionCount = lesson.Max(s => s.QuestionCount),
                        correctCount = lesson.Average(s => s.CorrectCount),
                        wrongCount = lesson.Average(s => s.WrongCount),
                        emptyCount = lesson.Average(s => s.EmptyCount),
                        net = lesson.Average(s => s.Net),
                        successPercent = lesson.Average(s => s.SuccessPercent),
                        districtAverageNet = Net(district.SelectMany(s => s.Forms), lesson.Key),
                        cityAverageNet = Net(city.SelectMany(s => s.Forms), lesson.Key),
                        generalAverageNet = Net(forms.Select(f => f.Form), lesson.Key),
                        districtOrder = Rank(Net(school.Forms, lesson.Key), district.Select(s => Net(s.Forms, lesson.Key))),
                        cityOrder = Rank(Net(school.Forms, lesson.Key), city.Select(s => Net(s.Forms, lesson.Key))),
                        generalOrder = Rank(Net(school.Forms, lesson.Key), schools.Select(s => Net(s.Forms, lesson.Key)))
                    }).ToList()
                };
            }).ToList();
        }
    }
}
