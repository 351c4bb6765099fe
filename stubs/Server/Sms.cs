// Stand-in server (see Program.cs): the web API's SMS sending and the notification server's
// list of sent messages; nothing reaches a phone.
using System.Text.Json.Nodes;

namespace PelroNia.StandIn
{
    /// <summary>
    /// SMS of the web API (sending) and of the notification server (the list sent). Nothing goes to
    /// a phone: a batch the balance can pay is kept as sent and its credit taken from the balance.
    /// </summary>
    public static class Sms
    {
        public static void MapSms(this WebApplication app, Store store)
        {
            app.MapPost("/api/v1/sms", async (HttpContext context) =>
            {
                var account = store.Account(context);
                var messages = (await context.Body<JsonObject>())["messages"].AsArray();
                lock (account)
                {
                    // As the client's SmsCreditCalculator: one credit, and one more for each full 160
                    // characters.
                    var credits = messages.Select(m => 1 + ((string)m["body"] ?? "").Length / 160).ToList();
                    if (credits.Sum() > account.SmsBalance)
                    {
                        throw new ApiException(400, "InsufficientSmsBalance");
                    }

                    var now = DateTime.UtcNow;
                    for (var i = 0; i < messages.Count; i++)
                    {
                        var sms = messages[i].DeepClone().AsObject();
                        sms["credit"] = credits[i];
                        sms["requestDateTimeUtc"] = now;
                        sms["responseDateTimeUtc"] = now;
                        sms["createdOnDateTimeUtc"] = now;
                        sms["status"] = 1;
                        account.Table("sms").Add(sms);
                    }

                    account.SmsBalance -= credits.Sum();
                }

                return Http.Ok();
            });

            app.MapGet("/api/v1/sms", (HttpContext context) =>
                Results.Json(store.Account(context).Table("sms").Rows));
        }
    }
}
