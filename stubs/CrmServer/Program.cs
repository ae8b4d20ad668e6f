// Replacement of the maker's two outside servers, for runs and tests on this machine:
// the CRM web service under /api, the user's publish web service (Bills, BillDetails) and the
// transfer files under /{code}/{db}/{file} with Basic credentials. Data is read from the JSON files
// of a data folder at start and kept in memory; changes are not written back.
//   dotnet run --project stubs/CrmServer -- --urls http://127.0.0.1:5080 [--data DIR]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace CrmServer
{
    public class CrmData
    {
        readonly Dictionary<string, JsonArray> _tables = new Dictionary<string, JsonArray>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, byte[]> Files { get; } = new Dictionary<string, byte[]>();

        public CrmData(string dataDir)
        {
            foreach (var file in Directory.GetFiles(dataDir, "*.json"))
                _tables[Path.GetFileNameWithoutExtension(file)] = JsonNode.Parse(File.ReadAllText(file)).AsArray();
            var filesDir = Path.Combine(dataDir, "files");
            if (Directory.Exists(filesDir))
                foreach (var file in Directory.GetFiles(filesDir, "*", SearchOption.AllDirectories))
                    Files[Path.GetRelativePath(filesDir, file).Replace('\\', '/')] = File.ReadAllBytes(file);
        }

        public JsonArray this[string table]
        {
            get
            {
                if (!_tables.TryGetValue(table, out var rows))
                    _tables[table] = rows = new JsonArray();
                return rows;
            }
        }

        public IEnumerable<JsonObject> Rows(string table, string field, object value)
        {
            return this[table].Select(r => r.AsObject())
                .Where(r => string.Equals(r[field]?.ToString(), value.ToString(), StringComparison.OrdinalIgnoreCase));
        }

        public string Config(string name)
        {
            return Rows("Config", "Name", name).FirstOrDefault()?["Value"]?.ToString();
        }
    }

    public static class Server
    {
        public static WebApplication Create(string url, CrmData data)
        {
            var builder = WebApplication.CreateBuilder();
            builder.WebHost.UseUrls(url);
            builder.Logging.ClearProviders();
            var app = builder.Build();
            Map(app, data);
            return app;
        }

        static IResult Json(JsonNode node)
        {
            return node == null ? Results.NotFound() : Results.Text(node.ToJsonString(), "application/json");
        }

        static IResult List(IEnumerable<JsonObject> rows)
        {
            return Json(new JsonArray(rows.Select(r => r.DeepClone()).ToArray()));
        }

        static int SortOrder(JsonObject row)
        {
            return (int?)row["SortOrder"] ?? 0;
        }

        static void Map(WebApplication app, CrmData data)
        {
            var api = app.MapGroup("/api");
            api.MapGet("/PersonAppUsers/{userName}", (string userName) =>
                Json(data.Rows("PersonAppUsers", "UserName", userName).FirstOrDefault()?.DeepClone()));
            api.MapGet("/PersonAppUserDBs/{personAppUserRef:int}", (int personAppUserRef) =>
                List(data.Rows("PersonAppUserDBs", "PersonAppUserRef", personAppUserRef)));

            api.MapGet("/PersonActivationCode/GetByPersonCode/{personCode:int}/{kind}", (int personCode, string kind) =>
                List(data.Rows("PersonActivationCodes", "Code", personCode)));
            api.MapPut("/PersonActivationCode/PutPersonActivationCode", (JsonArray pacList) =>
            {
                foreach (var pac in pacList)
                    foreach (var row in data.Rows("PersonActivationCodes", "Id", pac["Id"]))
                        row["IsViewedByPhone"] = pac["IsViewedByPhone"]?.DeepClone();
                return Results.NoContent();
            });

            api.MapGet("/General/Getcurrenttime", () =>
            {
                var now = DateTime.Now;
                var pc = new PersianCalendar();
                return Json(JsonValue.Create(string.Format("{0}/{1:00}/{2:00} {3:HH:mm:ss}",
                    pc.GetYear(now), pc.GetMonth(now), pc.GetDayOfMonth(now), now)));
            });
            api.MapPost("/personAppLogs", (JsonObject log) => Store(data["PersonAppLogs"], log, "CreationDate"));
            api.MapGet("/General/GetConfig/{name}", (string name) => Json(JsonValue.Create(data.Config(name))));
            api.MapGet("/General/GetSetConfig/{name}/{value}", (string name, string value) =>
            {
                var row = data.Rows("Config", "Name", name).FirstOrDefault();
                if (row == null)
                    data["Config"].Add(row = new JsonObject { ["Name"] = name });
                row["Value"] = value;
                return Json(JsonValue.Create(value));
            });
            api.MapGet("/General/GetNotificationAll/{personCode:int}", (int personCode) =>
                List(data.Rows("Notifications", "Code", personCode)));

            api.MapGet("/vwLearnGroups", () => List(data["LearnGroups"].Select(r => r.AsObject()).OrderBy(SortOrder)));
            api.MapGet("/vwLearns/GetByGroup/{groupRef:int}", (int groupRef) =>
                List(data.Rows("Learns", "LearnGroupRef", groupRef).OrderBy(SortOrder)));
            api.MapGet("/vwLearns/{id:int}", (int id) => List(data.Rows("Learns", "Id", id)));
            api.MapGet("/vwLearns/GetIncrementVisit/{id:int}", (int id) =>
            {
                var learn = data.Rows("Learns", "Id", id).FirstOrDefault();
                if (learn == null)
                    return Results.NotFound();
                learn["Visit"] = ((int?)learn["Visit"] ?? 0) + 1;
                return Json(JsonValue.Create(learn["Visit"].ToString()));
            });
            api.MapPost("/vwPersonAppUserLearns", (JsonObject p) => Store(data["PersonAppUserLearns"], p, "CreateDate"));

            // The user's publish web service.
            app.MapGet("/Bills/{code:int}/{db}/{group:int}", (int code, string db, int group) =>
                List(Publish(data, "Bills", code, db).Where(r => (int?)r["DLGroupRef"] == group)));
            app.MapGet("/BillDetails/{code:int}/{db}", (int code, string db) => List(Publish(data, "BillDetails", code, db)));
            app.MapGet("/BillDetails/{code:int}/{db}/{group:int}", (int code, string db, int group) =>
                List(Publish(data, "BillDetails", code, db).Where(r => (int?)r["DLGroupRef"] == group)));

            // Transfer files, behind the PublishUserName / PublishPass credentials.
            app.MapGet("/{code:int}/{db}/{file}", (HttpContext context, int code, string db, string file) =>
            {
                if (!Authorized(context, data))
                    return Challenge(context);
                return data.Files.TryGetValue(code + "/" + db + "/" + file, out var bytes)
                    ? Results.Bytes(bytes, "application/octet-stream") : Results.NotFound();
            });
            app.MapPost("/{code:int}/{db}/{file}", async (HttpContext context, int code, string db, string file) =>
            {
                if (!Authorized(context, data))
                    return Challenge(context);
                var form = await context.Request.ReadFormAsync();
                using (var stream = new MemoryStream())
                {
                    await form.Files[0].CopyToAsync(stream);
                    data.Files[code + "/" + db + "/" + file] = stream.ToArray();
                }
                return Results.Ok();
            }).DisableAntiforgery();
        }

        static IResult Store(JsonArray rows, JsonObject row, string dateField)
        {
            row["Id"] = rows.Count + 1;
            row[dateField] ??= DateTime.Now;
            rows.Add(row);
            return Json(row.DeepClone());
        }

        static IEnumerable<JsonObject> Publish(CrmData data, string table, int code, string db)
        {
            return data.Rows(table, "AppCustomerCode", code)
                .Where(r => string.Equals((string)r["DBName"], db, StringComparison.OrdinalIgnoreCase));
        }

        static bool Authorized(HttpContext context, CrmData data)
        {
            var expected = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(data.Config("PublishUserName") + ":" + data.Config("PublishPass")));
            return context.Request.Headers.Authorization.ToString() == expected;
        }

        static IResult Challenge(HttpContext context)
        {
            context.Response.Headers.WWWAuthenticate = "Basic realm=\"publish\"";
            return Results.Unauthorized();
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            string url = "http://127.0.0.1:5080";
            string dataDir = Path.Combine(AppContext.BaseDirectory, "data");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--urls") url = args[i + 1];
                if (args[i] == "--data") dataDir = args[i + 1];
            }
            Server.Create(url, new CrmData(dataDir)).Run();
        }
    }
}
