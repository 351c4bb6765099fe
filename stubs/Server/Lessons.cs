// Stand-in server (see Program.cs): the web API's lessons, units, subjects and score formulas.
using System.Text.Json.Nodes;

namespace PelroNia.StandIn
{
    /// <summary>
    /// Stand-in for the web API's lessons, units with their subjects and score formulas. Each
    /// account starts from the seeded ones and changes its own copy; deleting the score formulas
    /// brings back the seeded ones.
    /// </summary>
    public static class Lessons
    {
        public static void MapLessons(this WebApplication app, Store store)
        {
            app.MapGet("/api/v1/lessons", (HttpContext context) => Rows(store, context, "lessons"));

            app.MapPost("/api/v1/lessons", async (HttpContext context) =>
            {
                var command = await context.Body<JsonObject>();
                Table(store.Account(context), "lessons").Add(new JsonObject { ["name"] = (string)command["name"], ["shared"] = false });
                return Http.Ok();
            });

            app.MapPut("/api/v1/lessons", async (HttpContext context) =>
            {
                var command = await context.Body<JsonObject>();
                Table(store.Account(context), "lessons").Find((int)command["lessonId"])["name"] = (string)command["newName"];
                return Http.Ok();
            });

            app.MapDelete("/api/v1/lessons/{id:int}", (HttpContext context, int id) =>
            {
                Table(store.Account(context), "lessons").Remove(id);
                return Http.Ok();
            });

            app.MapGet("/api/v1/units", (HttpContext context) => Rows(store, context, "units"));

            app.MapPost("/api/v1/units", async (HttpContext context) =>
            {
                var account = store.Account(context);
                var command = await context.Body<JsonObject>();
                var lessonId = (int)command["lessonId"];
                Table(account, "units").Add(new JsonObject
                {
                    ["name"] = (string)command["name"], ["grade"] = (int)command["grade"], ["lessonId"] = lessonId,
                    ["lesson"] = (string)Table(account, "lessons").Find(lessonId)["name"], ["subjects"] = new JsonArray()
                });
                return Http.Ok();
            });

            app.MapPut("/api/v1/units", async (HttpContext context) =>
            {
                var command = await context.Body<JsonObject>();
                Table(store.Account(context), "units").Find((int)command["unitId"])["name"] = (string)command["newName"];
                return Http.Ok();
            });

            app.MapDelete("/api/v1/units/{id:int}", (HttpContext context, int id) =>
            {
                Table(store.Account(context), "units").Remove(id);
                return Http.Ok();
            });

            // Subject ids are unique among all the account's units.
            app.MapPost("/api/v1/units/{unitId:int}/subjects", async (HttpContext context, int unitId) =>
            {
                var units = Table(store.Account(context), "units");
                var command = await context.Body<JsonObject>();
                lock (units.Rows)
                {
                    var id = units.Rows.SelectMany(u => u["subjects"].AsArray()).Select(s => (int)s["id"]).DefaultIfEmpty().Max() + 1;
                    units.Find(unitId)["subjects"].AsArray().Add(new JsonObject { ["id"] = id, ["name"] = (string)command["name"] });
                }

                return Http.Ok();
            });

            app.MapPut("/api/v1/units/{unitId:int}/subjects", async (HttpContext context, int unitId) =>
            {
                var command = await context.Body<JsonObject>();
                Subject(store, context, unitId, (int)command["subjectId"])["name"] = (string)command["newName"];
                return Http.Ok();
            });

            app.MapDelete("/api/v1/units/{unitId:int}/subjects/{id:int}", (HttpContext context, int unitId, int id) =>
            {
                var subject = Subject(store, context, unitId, id);
                subject.Parent.AsArray().Remove(subject);
                return Http.Ok();
            });

            app.MapGet("/api/v1/score-formulas", (HttpContext context) => Rows(store, context, "score-formulas"));

            app.MapPut("/api/v1/score-formulas", async (HttpContext context) =>
            {
                var formulas = Table(store.Account(context), "score-formulas");
                var command = await context.Body<JsonObject>();
                foreach (var edit in command["commands"].AsArray())
                {
                    var formula = formulas.Find((int)edit["scoreFormulaId"]);
                    formula["basePoint"] = (float)edit["basePoint"];
                    foreach (var (id, value) in edit["coefficients"]?.AsObject() ?? new JsonObject())
                    {
                        formula["coefficients"].AsArray().Single(c => (int)c["lessonCoefficientId"] == int.Parse(id))["coefficient"] = (float)value;
                    }
                }

                return Http.Ok();
            });

            app.MapDelete("/api/v1/score-formulas", (HttpContext context) =>
            {
                store.Account(context).Tables.TryRemove("score-formulas", out _);
                return Http.Ok();
            });
        }

        /// <summary>
        /// The account's table of the kind, filled from the seed the first time it is used.
        /// </summary>
        public static Table Table(Account account, string name)
        {
            lock (account.Tables)
            {
                if (account.Tables.TryGetValue(name, out var table))
                {
                    return table;
                }

                table = account.Table(name);
                foreach (var row in name == "score-formulas" ? SeedFormulas() : Store.SeedArray(name).Select(r => r.AsObject()))
                {
                    table.Add(row.DeepClone().AsObject());
                }

                return table;
            }
        }

        private static IResult Rows(Store store, HttpContext context, string name)
        {
            var table = Table(store.Account(context), name);
            lock (table.Rows)
            {
                return Results.Json(new JsonArray(table.Rows.Select(r => r.DeepClone()).ToArray()));
            }
        }

        private static JsonObject Subject(Store store, HttpContext context, int unitId, int id)
        {
            return Table(store.Account(context), "units").Find(unitId)["subjects"].AsArray()
                       .FirstOrDefault(s => (int)s["id"] == id)?.AsObject()
                   ?? throw new ApiException(404, "NotFound");
        }

        /// <summary>
        /// The seed names each coefficient's lesson and each formula's exam type; the rows carry
        /// their ids as well, and every coefficient gets an id of its own.
        /// </summary>
        private static IEnumerable<JsonObject> SeedFormulas()
        {
            var lessons = Store.SeedArray("lessons");
            var coefficientId = 0;
            foreach (var seed in Store.SeedArray("score-formulas"))
            {
                var examType = Exams.ExamTypes.Single(t => (string)t["name"] == (string)seed["examType"]);
                var formula = seed.DeepClone().AsObject();
                formula.Remove("examType");
                formula["coefficients"] = new JsonArray(seed["coefficients"].AsObject().Select(c => (JsonNode)new JsonObject
                {
                    ["lessonCoefficientId"] = ++coefficientId, ["examTypeId"] = examType["id"].DeepClone(),
                    ["examType"] = examType["name"].DeepClone(),
                    ["lessonId"] = lessons.Single(l => (string)l["name"] == c.Key)["id"].DeepClone(),
                    ["lesson"] = c.Key, ["coefficient"] = c.Value.DeepClone()
                }).ToArray());
                yield return formula;
            }
        }
    }
}
