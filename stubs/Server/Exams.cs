// Stand-in server (see Program.cs): the exams, exam types and optical form types the web API,
// public client and report API would answer, and the form pictures.
using System.Text.Json.Nodes;

namespace PelroNia.StandIn
{
    /// <summary>
    /// Stand-in for the web API's exams and exam types, the public client's optical form types,
    /// the form pictures and the report API's answer keys of an exam (the keys saved with it).
    /// </summary>
    public static class Exams
    {
        /// <summary>
        /// Every account's exams in one table, so an id names one exam and a shared exam is one
        /// row that every account sees. A row keeps its owner and its answer keys.
        /// </summary>
        public static readonly Table Table = new();

        private static readonly JsonArray FormTypes = Store.SeedArray("optical-forms");

        /// <summary>
        /// The seeded exam types, each with its optical form types in place of their codes.
        /// </summary>
        public static readonly JsonArray ExamTypes = new(Store.SeedArray("exam-types").Select(type =>
        {
            var examType = type.DeepClone().AsObject();
            var codes = examType["opticalFormTypeCodes"].AsArray().Select(c => (string)c).ToList();
            examType.Remove("opticalFormTypeCodes");
            examType["opticalFormTypes"] = new JsonArray(codes
                .Select(code => FormTypes.Single(f => (string)f["code"] == code).DeepClone()).ToArray());
            return (JsonNode)examType;
        }).ToArray());

        public static void MapExams(this WebApplication app, Store store)
        {
            app.MapGet("/api/v1/optical-forms", () => Results.Json(FormTypes));

            app.MapGet("/api/v1/exam-types", (HttpContext context) =>
            {
                store.Account(context);
                return Results.Json(ExamTypes);
            });

            // A definition's path answers a blank picture.
            app.MapGet("/Forms/{file}", (string file) =>
                FormTypes.SelectMany(f => f["opticalFormDefinitions"].AsArray()).Any(d => (string)d["path"] == "Forms/" + file)
                    ? Results.File(Store.DataPath("blank-form.png"), "image/png")
                    : Results.NotFound());

            app.MapGet("/api/v1/exams", (HttpContext context) =>
            {
                var account = store.Account(context);
                lock (Table.Rows)
                {
                    return Results.Json(Table.Rows.Where(e => Visible(e, account)).Select(e =>
                    {
                        var exam = e.DeepClone().AsObject();
                        exam.Remove("ownerId");
                        exam.Remove("answerKeyOpticalForms");
                        return exam;
                    }).ToList());
                }
            });

            app.MapPost("/api/v1/exams", async (HttpContext context) =>
            {
                var account = store.Account(context);
                var command = await context.Body<JsonObject>();
                var exam = new JsonObject { ["ownerId"] = account.Id };
                Set(exam, command, account, name => name);
                Table.Add(exam);
                return Http.Ok();
            });

            app.MapPut("/api/v1/exams", async (HttpContext context) =>
            {
                var account = store.Account(context);
                var command = await context.Body<JsonObject>();
                var exam = Changeable(account, (int)command["examId"], "YouAreNotAuthorizedToEditSharedExam");
                Set(exam, command, account, name => "new" + char.ToUpperInvariant(name[0]) + name.Substring(1));
                return Http.Ok();
            });

            app.MapDelete("/api/v1/exams/{id:int}", (HttpContext context, int id) => Delete(store.Account(context), id));
            app.MapDelete("/api/v1/exams/shared/{id:int}", (HttpContext context, int id) => Delete(store.Account(context), id));

            app.MapGet("/api/v1/forms/exam/answer/{examId:int}", (HttpContext context, int examId) =>
                Results.Json(Find(store.Account(context), examId)["answerKeyOpticalForms"]));
        }

        /// <summary>
        /// The exam if the account sees it: its own exams and the shared ones.
        /// </summary>
        public static JsonObject Find(Account account, int id)
        {
            var exam = Table.Find(id);
            return Visible(exam, account) ? exam : throw new ApiException(404, "NotFound");
        }

        private static bool Visible(JsonObject exam, Account account) =>
            (bool)exam["shared"] || (int)exam["ownerId"] == account.Id;

        /// <summary>
        /// A shared exam is changed only by an admin, any other exam only by its owner.
        /// </summary>
        private static JsonObject Changeable(Account account, int id, string refusal)
        {
            var exam = Find(account, id);
            if ((bool)exam["shared"] && account.Role != "admin")
            {
                throw new ApiException(400, refusal);
            }

            return exam;
        }

        private static IResult Delete(Account account, int id)
        {
            Changeable(account, id, "YouAreNotAuthorizedToDeleteSharedExam");
            Table.Remove(id);
            return Http.Ok();
        }

        /// <summary>
        /// Takes the exam's fields from a create command, or from an edit command's "new..."
        /// fields, with the names of its type and lesson. The answer keys are kept with the
        /// exam's name, date, type and elimination rate, which the scanning reads from them.
        /// Only an admin makes an exam shared.
        /// </summary>
        private static void Set(JsonObject exam, JsonObject command, Account account, Func<string, string> field)
        {
            foreach (var name in new[] { "name", "notes", "examTypeId", "lessonId", "examDate", "applicableFormTypeCode", "incorrectEliminationRate", "examBookletTypeId" })
            {
                exam[name] = command[field(name)]?.DeepClone();
            }

            exam["answerFormFormatId"] = command[field("answerFormFormat")]?.DeepClone();
            exam["shared"] = account.Role == "admin" && (bool?)command["shared"] == true;
            exam["examTypeName"] = (string)ExamTypes.FirstOrDefault(t => (int)t["id"] == (int)exam["examTypeId"])?["name"]
                                   ?? throw new ApiException(400, "NotFound");
            var lessonId = (int?)exam["lessonId"] ?? 0;
            exam["lessonName"] = lessonId > 0 ? (string)Lessons.Table(account, "lessons").Find(lessonId)["name"] : null;

            var keys = command["answerKeyOpticalForms"]?.DeepClone().AsArray() ?? new JsonArray();
            foreach (var key in keys)
            {
                key["examName"] = exam["name"]?.DeepClone();
                key["examDate"] = exam["examDate"]?.DeepClone();
                key["examTypeName"] = exam["examTypeName"].DeepClone();
                key["incorrectEliminationRate"] = exam["incorrectEliminationRate"]?.DeepClone();
            }

            exam["answerKeyOpticalForms"] = keys;
        }
    }
}
