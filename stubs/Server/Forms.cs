// Stand-in server (see Program.cs): the report API's student forms and the web API's scan sessions.
using System.Collections.Concurrent;
using System.Text.Json;
using System.Text.Json.Nodes;
using PelroNia.Optic.Form;

namespace PelroNia.StandIn
{
    /// <summary>
    /// Stand-in for the report API's student forms and the web API's scan sessions. Forms are kept
    /// as posted; each form answered carries its Orders, ranked among the stored forms of its exam.
    /// </summary>
    public static class Forms
    {
        /// <summary>
        /// Every account's student forms in one list, each as posted with its string "id" and its
        /// owner's "accountId", so all the forms of a shared exam are found together.
        /// </summary>
        public static readonly List<JsonObject> Rows = new();

        /// <summary>
        /// Scan sessions by id, each as started, with its owner and, once ended, its count.
        /// </summary>
        public static readonly ConcurrentDictionary<string, JsonObject> Sessions = new();

        public static void MapForms(this WebApplication app, Store store)
        {
            app.MapPost("/api/v1/forms", async (HttpContext context) =>
            {
                var account = store.Account(context);
                var forms = await context.Body<JsonArray>();
                lock (Rows)
                {
                    foreach (var form in forms.Select(f => f.DeepClone().AsObject()))
                    {
                        // A form stored before keeps its id and is replaced.
                        var id = (string)form["id"];
                        if (string.IsNullOrEmpty(id))
                        {
                            form["id"] = id = Guid.NewGuid().ToString("N");
                        }

                        Rows.RemoveAll(r => (string)r["id"] == id && (int)r["accountId"] == account.Id);
                        form["accountId"] = account.Id;
                        Rows.Add(form);
                    }
                }

                return Http.Ok();
            });

            app.MapDelete("/api/v1/forms/{id}", (HttpContext context, string id) =>
            {
                var account = store.Account(context);
                lock (Rows)
                {
                    if (Rows.RemoveAll(r => (string)r["id"] == id && (int)r["accountId"] == account.Id) == 0)
                    {
                        throw new ApiException(404, "NotFound");
                    }
                }

                return Http.Ok();
            });

            app.MapGet("/api/v1/forms/exam/student/{examId:int}", (HttpContext context, int examId) =>
                Answer(store.Account(context), r => (int)r["examId"] == examId));

            app.MapGet("/api/v1/forms/student/{studentId:int}", (HttpContext context, int studentId) =>
                Answer(store.Account(context), r => (int)r["studentId"] == studentId));

            app.MapPost("/api/v1/scan-sessions", async (HttpContext context) =>
            {
                var account = store.Account(context);
                var session = await context.Body<JsonObject>();
                session["accountId"] = account.Id;
                Sessions[(string)session["id"]] = session;
                return Http.Ok();
            });

            app.MapPut("/api/v1/scan-sessions", async (HttpContext context) =>
            {
                var account = store.Account(context);
                var command = await context.Body<JsonObject>();
                if (!Sessions.TryGetValue((string)command["id"], out var session) || (int)session["accountId"] != account.Id)
                {
                    throw new ApiException(404, "NotFound");
                }

                session["scannedStudentCount"] = (int)command["scannedStudentCount"];
                return Http.Ok();
            });
        }

        /// <summary>
        /// Every account's stored forms of the exam, read with the Optic library, each with its
        /// Orders.
        /// </summary>
        public static List<StudentOpticalForm> Ranked(int examId)
        {
            List<StudentOpticalForm> forms;
            lock (Rows)
            {
                forms = Rows.Where(r => (int)r["examId"] == examId).Select(r => r.Deserialize<StudentOpticalForm>(Http.Json)).ToList();
            }

            SetOrders(forms);
            return forms;
        }

        /// <summary>
        /// Sets each form's Orders: for "NET" by Net and for each of its score names by that score,
        /// among the forms of the same classroom of the same school, of the same school, district
        /// and city, and of the whole list.
        /// </summary>
        public static void SetOrders(List<StudentOpticalForm> forms)
        {
            foreach (var form in forms)
            {
                form.Orders = new[] { "NET" }.Concat(form.Scores.Keys).Select(name =>
                {
                    Func<StudentOpticalForm, float> value = f => name == "NET" ? f.Net : f.Scores[name];
                    var rivals = forms.Where(f => name == "NET" || f.Scores.ContainsKey(name)).ToList();
                    return new StudentOrder
                    {
                        Name = name,
                        ClassroomOrder = Rank(form, rivals.Where(f => f.SchoolId == form.SchoolId && f.ClassroomId == form.ClassroomId), value),
                        SchoolOrder = Rank(form, rivals.Where(f => f.SchoolId == form.SchoolId), value),
                        DistrictOrder = Rank(form, rivals.Where(f => f.DistrictId == form.DistrictId), value),
                        CityOrder = Rank(form, rivals.Where(f => f.CityId == form.CityId), value),
                        GeneralOrder = Rank(form, rivals, value)
                    };
                }).ToList();
            }
        }

        /// <summary>
        /// The form's rank among the forms by value, highest first: one more than the number of
        /// forms above it, so equal values share a rank and the next rank skips ("1224").
        /// </summary>
        public static int Rank(StudentOpticalForm form, IEnumerable<StudentOpticalForm> forms, Func<StudentOpticalForm, float> value)
        {
            return 1 + forms.Count(f => value(f) > value(form));
        }

        /// <summary>
        /// The account's forms chosen, as posted, with their Orders.
        /// </summary>
        private static IResult Answer(Account account, Func<JsonObject, bool> which)
        {
            List<JsonObject> rows;
            lock (Rows)
            {
                rows = Rows.Where(r => (int)r["accountId"] == account.Id && which(r)).Select(r => r.DeepClone().AsObject()).ToList();
            }

            foreach (var exam in rows.GroupBy(r => (int)r["examId"]))
            {
                var orders = Ranked(exam.Key).ToDictionary(f => f.Id, f => f.Orders);
                foreach (var row in exam)
                {
                    row.Remove("accountId");
                    row["orders"] = JsonSerializer.SerializeToNode(orders[(string)row["id"]], Http.Json);
                }
            }

            return Results.Json(rows);
        }
    }
}
