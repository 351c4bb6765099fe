// Stand-in server (see Program.cs): the web API's classrooms, students and contacts.
using System.Text.Json.Nodes;

namespace PelroNia.StandIn
{
    /// <summary>
    /// Classrooms, students and their contacts in the web API. A student comes back with its
    /// classroom's grade and name and with the contacts kept for it; contacts carry the SMS groups
    /// ("labels") given to them.
    /// </summary>
    public static class Students
    {
        public static void MapStudents(this WebApplication app, Store store)
        {
            app.MapGet("/api/v1/classrooms", (HttpContext context) =>
                Results.Json(store.Account(context).Table("classrooms").Rows));

            app.MapPost("/api/v1/classrooms", async (HttpContext context) =>
            {
                var classrooms = store.Account(context).Table("classrooms");
                var classroom = await context.Body<JsonObject>();
                if (classrooms.Rows.Any(c => (int)c["grade"] == (int)classroom["grade"] && (string)c["name"] == (string)classroom["name"]))
                {
                    throw new ApiException(400, "ClassroomAlreadyExists");
                }

                classrooms.Add(classroom);
                return Http.Ok();
            });

            app.MapGet("/api/v1/students", (HttpContext context) =>
            {
                var account = store.Account(context);
                return Results.Json(account.Table("students").Rows.Select(student =>
                {
                    var row = student.DeepClone().AsObject();
                    var classroom = account.Table("classrooms").Find((int)student["classroomId"]);
                    row["classroomGrade"] = classroom["grade"].DeepClone();
                    row["classroomName"] = classroom["name"].DeepClone();
                    row["contacts"] = new JsonArray(ContactsOf(account, (int)student["id"]).Select(c => c.DeepClone()).ToArray());
                    return row;
                }));
            });

            app.MapPost("/api/v1/students", async (HttpContext context) =>
            {
                Create(store.Account(context), await context.Body<JsonObject>());
                return Http.Ok();
            });

            app.MapPost("/api/v1/students/bulk", async (HttpContext context) =>
            {
                var account = store.Account(context);
                foreach (var command in (await context.Body<JsonObject>())["commands"].AsArray())
                {
                    Create(account, command.AsObject());
                }

                return Http.Ok();
            });

            app.MapPut("/api/v1/students", async (HttpContext context) =>
            {
                var account = store.Account(context);
                var command = await context.Body<JsonObject>();
                var student = account.Table("students").Find((int)command["studentId"]);
                account.Table("classrooms").Find((int)command["newClassroomId"]);
                student["firstName"] = command["newFirstName"]?.DeepClone();
                student["lastName"] = command["newLastName"]?.DeepClone();
                student["classroomId"] = command["newClassroomId"].DeepClone();
                student["studentNumber"] = command["newStudentNumber"].DeepClone();
                student["notes"] = command["newNotes"]?.DeepClone();
                student["citizenshipIdentity"] = command["citizenshipIdentity"]?.DeepClone();

                // The new contacts replace the old; a phone number that stays keeps its SMS groups.
                var old = ContactsOf(account, (int)student["id"]);
                foreach (var contact in old)
                {
                    account.Table("contacts").Remove((int)contact["id"]);
                }

                AddContacts(account, (int)student["id"], command["contacts"], old);
                return Http.Ok();
            });

            app.MapDelete("/api/v1/students/{id:int}", (HttpContext context, int id) =>
            {
                var account = store.Account(context);
                account.Table("students").Remove(id);
                foreach (var contact in ContactsOf(account, id))
                {
                    account.Table("contacts").Remove((int)contact["id"]);
                }

                return Http.Ok();
            });

            app.MapGet("/api/v1/contacts", (HttpContext context) =>
                Results.Json(store.Account(context).Table("contacts").Rows));

            app.MapPut("/api/v1/contacts", async (HttpContext context) =>
            {
                var contacts = store.Account(context).Table("contacts");
                foreach (var command in (await context.Body<JsonObject>())["commands"].AsArray())
                {
                    contacts.Find((int)command["contactId"])["labels"] = command["labels"]?.DeepClone();
                }

                return Http.Ok();
            });
        }

        private static void Create(Account account, JsonObject command)
        {
            account.Table("classrooms").Find((int)command["classroomId"]);
            var contacts = command["contacts"];
            command.Remove("contacts");
            var student = account.Table("students").Add(command);
            AddContacts(account, (int)student["id"], contacts, new List<JsonObject>());
        }

        private static void AddContacts(Account account, int studentId, JsonNode contacts, List<JsonObject> old)
        {
            foreach (var node in contacts?.AsArray() ?? new JsonArray())
            {
                var contact = node.DeepClone().AsObject();
                contact.Remove("id");
                contact["studentId"] = studentId;
                contact["labels"] = old.FirstOrDefault(o => (string)o["phone"] == (string)contact["phone"])?["labels"]?.DeepClone();
                account.Table("contacts").Add(contact);
            }
        }

        private static List<JsonObject> ContactsOf(Account account, int studentId) =>
            account.Table("contacts").Rows.Where(c => (int)c["studentId"] == studentId).ToList();
    }
}
