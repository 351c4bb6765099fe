// Stand-in server (see Program.cs): the in-memory data it keeps, the accounts seeded from
// data/accounts.json and a table per account for what the client creates.
using System.Collections.Concurrent;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace PelroNia.StandIn
{
    /// <summary>
    /// A school account as data/accounts.json holds it; the licence values go into its token.
    /// </summary>
    public class Account
    {
        public int Id { get; set; }
        public string SubjectId { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string Role { get; set; }
        public int LicenseTypeId { get; set; }
        public int MaxAllowedStudentCount { get; set; }
        public bool CanScan { get; set; }
        public DateTime StartDatetime { get; set; }
        public DateTime ExpiryDate { get; set; }
        public string SchoolName { get; set; }
        public string Phone { get; set; }
        public int CityId { get; set; }
        public string CityName { get; set; }
        public int DistrictId { get; set; }
        public string DistrictName { get; set; }
        public int SmsBalance { get; set; }
        public string LastVersion { get; set; }

        /// <summary>
        /// What the account created, by kind ("students", "exams", ...).
        /// </summary>
        public ConcurrentDictionary<string, Table> Tables { get; } = new();

        public Table Table(string name) => Tables.GetOrAdd(name, _ => new Table());
    }

    /// <summary>
    /// Rows kept as the JSON the client sent, each with a numeric "id" given on insert.
    /// </summary>
    public class Table
    {
        private int _lastId;
        public List<JsonObject> Rows { get; } = new();

        public JsonObject Add(JsonObject row)
        {
            lock (Rows)
            {
                row["id"] = ++_lastId;
                Rows.Add(row);
                return row;
            }
        }

        public JsonObject Find(int id) => Rows.FirstOrDefault(r => (int)r["id"] == id)
                                          ?? throw new ApiException(404, "NotFound");

        public void Remove(int id)
        {
            lock (Rows)
            {
                Rows.Remove(Find(id));
            }
        }
    }

    public class Store
    {
        private readonly ConcurrentDictionary<string, Account> _tokens = new();

        public Store(IConfiguration configuration)
        {
            Configuration = configuration;
            Accounts = Seed<List<Account>>("accounts");
        }

        public IConfiguration Configuration { get; }
        public List<Account> Accounts { get; }

        public static string DataPath(string name) => Path.Combine(AppContext.BaseDirectory, "data", name);

        public static T Seed<T>(string name)
        {
            return JsonSerializer.Deserialize<T>(File.ReadAllText(DataPath(name + ".json")), Http.Json);
        }

        public static JsonArray SeedArray(string name) => JsonNode.Parse(File.ReadAllText(DataPath(name + ".json"))).AsArray();

        public void KeepToken(string token, Account account) => _tokens[token] = account;

        /// <summary>
        /// The account named by the request's bearer token.
        /// </summary>
        public Account Account(HttpContext context)
        {
            var header = context.Request.Headers.Authorization.ToString();
            if (header.StartsWith("Bearer ") && _tokens.TryGetValue(header.Substring(7), out var account))
            {
                return account;
            }

            throw new ApiException(401, "Unauthorized");
        }
    }
}
