// Stand-in server (see Program.cs): the web API's and public client's user endpoints, the sabit
// lists, error reports, the version file and the log server (Seq).
using System.Text.Json;
using System.Text.Json.Nodes;

namespace PelroNia.StandIn
{
    /// <summary>
    /// The user endpoints of the web API and the public client, the fixed lists of the sabit
    /// service, error reports, the version file and the log server's intake.
    /// </summary>
    public static class Users
    {
        public static void MapUsers(this WebApplication app, Store store)
        {
            app.MapGet("/api/v1/users/me", (HttpContext context) =>
            {
                var account = store.Account(context);
                account.LastVersion = context.Request.Query["version"].FirstOrDefault() ?? account.LastVersion;
                return Results.Json(new
                {
                    account.Id, account.SubjectId, account.Email, account.SchoolName, account.Phone, account.CityId,
                    account.CityName, account.DistrictId, account.DistrictName, account.SmsBalance
                }, Http.Json);
            });

            app.MapPut("/api/v1/users", async (HttpContext context) =>
            {
                var account = store.Account(context);
                var command = await context.Body<JsonElement>();
                account.SchoolName = command.GetProperty("schoolName").GetString();
                account.Phone = command.GetProperty("phone").GetString();
                (account.CityId, account.CityName, account.DistrictId, account.DistrictName) =
                    FindPlace(command.GetProperty("cityId").GetInt32(), command.GetProperty("districtId").GetInt32());
                return Http.Ok();
            });

            app.MapPost("/api/v1/users", async (HttpContext context) =>
            {
                var command = await context.Body<JsonElement>();
                var email = command.GetProperty("email").GetString();
                var password = command.GetProperty("password").GetString();
                if (string.IsNullOrWhiteSpace(email) || string.IsNullOrEmpty(password))
                {
                    throw new ApiException(400, "EmailAndPasswordRequired");
                }

                lock (store.Accounts)
                {
                    if (store.Accounts.Any(a => string.Equals(a.Email, email, StringComparison.OrdinalIgnoreCase)))
                    {
                        throw new ApiException(400, "EmailAlreadyRegistered");
                    }

                    // A new school starts on the smallest licence, for one year.
                    var place = FindPlace(command.GetProperty("cityId").GetInt32(), command.GetProperty("districtId").GetInt32());
                    store.Accounts.Add(new Account
                    {
                        Id = store.Accounts.Max(a => a.Id) + 1, SubjectId = Guid.NewGuid().ToString(), Email = email,
                        Password = password, Role = "user", LicenseTypeId = 1, MaxAllowedStudentCount = 10,
                        StartDatetime = DateTime.UtcNow.Date, ExpiryDate = DateTime.UtcNow.Date.AddYears(1),
                        SchoolName = command.GetProperty("schoolName").GetString(), Phone = command.GetProperty("phone").GetString(),
                        CityId = place.Item1, CityName = place.Item2, DistrictId = place.Item3, DistrictName = place.Item4
                    });
                }

                return Http.Ok();
            });

            app.MapPost("/api/v1/users/send-reset-password-link", async (HttpContext context) =>
            {
                var email = (await context.Body<JsonElement>()).GetProperty("email").GetString();
                if (!store.Accounts.Any(a => string.Equals(a.Email, email, StringComparison.OrdinalIgnoreCase)))
                {
                    throw new ApiException(400, "UserNotFound");
                }

                return Http.Ok();
            });

            app.MapGet("/api/v1/users/record-counts", (HttpContext context) =>
            {
                var account = store.Account(context);
                return Results.Json(new
                {
                    LessonCount = Lessons.Table(account, "lessons").Rows.Count,
                    StudentCount = account.Table("students").Rows.Count,
                    ClassroomCount = account.Table("classrooms").Rows.Count,
                    ExamCount = Exams.Table.Rows.Count(e => (int)e["ownerId"] == account.Id)
                }, Http.Json);
            });

            app.MapGet("/api/v1/license-types", () => Results.Json(Store.SeedArray("license-types")));
            app.MapGet("/api/v1/localization", () => Results.Json(Store.SeedArray("localization")));

            var errors = new List<JsonObject>();
            app.MapPost("/api/v1/error", async (HttpContext context) =>
            {
                var error = await context.Body<JsonObject>();
                lock (errors)
                {
                    errors.Add(error);
                }

                return Http.Ok();
            });

            // The uploaded picture is kept in the temp folder; its name is the reference.
            app.MapPost("/api/v1/error/upload", async (HttpContext context) =>
            {
                var file = (await context.Request.ReadFormAsync()).Files.Single();
                var name = Guid.NewGuid() + Path.GetExtension(file.FileName);
                await using (var stream = File.Create(Path.Combine(Path.GetTempPath(), name)))
                {
                    await file.CopyToAsync(stream);
                }

                return Http.Ok(name);
            });

            app.MapGet("/version.txt", () => Results.Text(File.ReadAllText(
                store.Configuration["VersionFile"] ?? Store.DataPath("version.txt")).Trim()));

            // Events posted here are thrown away unread and answered with 201, unlike Seq, which
            // stores the posted events so they can be searched later.
            app.MapPost("/api/events/raw", () => Results.StatusCode(201));
        }

        /// <summary>
        /// City and district names from the seeded cities; unknown ids keep no name.
        /// </summary>
        private static (int, string, int, string) FindPlace(int cityId, int districtId)
        {
            var city = Store.SeedArray("cities").FirstOrDefault(c => (int)c["id"] == cityId);
            var district = city?["districts"].AsArray().FirstOrDefault(d => (int)d["id"] == districtId);
            return (cityId, (string)city?["name"], districtId, (string)district?["name"]);
        }
    }
}
