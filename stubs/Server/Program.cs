// Stand-in server: one program answering for every server the client calls (web API, report API,
// sabit, notification, public client, identity, report renderer, log server, version file and
// form pictures). Data lives in memory, seeded from data/*.json, and is kept per account.
using System.Text.Json;
using PelroNia.StandIn;

var builder = WebApplication.CreateBuilder(args);
builder.Logging.SetMinimumLevel(LogLevel.Warning);
var app = builder.Build();
var store = new Store(app.Configuration);

// Requests built as "{url}/{path}" from a url ending in "/" are served as if the slash were single.
app.Use(async (context, next) =>
{
    var path = context.Request.Path.Value ?? "";
    while (path.Contains("//"))
    {
        path = path.Replace("//", "/");
    }

    context.Request.Path = path;
    try
    {
        await next();
    }
    catch (ApiException exception)
    {
        await Http.Error(context, exception.StatusCode, exception.Message);
    }
    catch (Exception exception)
    {
        await Http.Error(context, 500, exception.Message);
    }
});

app.UseRouting();
app.MapIdentity(store);
app.MapUsers(store);
app.MapStudents(store);
app.MapExams(store);
app.MapLessons(store);
app.MapForms(store);
app.MapReports(store);
app.MapSms(store);

app.Run();

namespace PelroNia.StandIn
{
    public class ApiException(int statusCode, string message) : Exception(message)
    {
        public int StatusCode { get; } = statusCode;
    }

    public static class Http
    {
        public static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web);

        /// <summary>
        /// A success answer whose body is a JSON string, read by the client as the message.
        /// </summary>
        public static IResult Ok(string message = "SuccessMessage") => Results.Json(message);

        public static Task Error(HttpContext context, int statusCode, string message)
        {
            context.Response.Clear();
            context.Response.StatusCode = statusCode;
            return context.Response.WriteAsJsonAsync(new { error = message });
        }

        public static async Task<T> Body<T>(this HttpContext context)
        {
            return await context.Request.ReadFromJsonAsync<T>(Json);
        }
    }
}
