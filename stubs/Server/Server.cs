// Stand-in for the lab's web API (login.php, get_datatypes.php, get_general_screen_texts.php, get_data.php):
// a small ASP.NET server on 127.0.0.1 with its records in data.json beside it. The scripts' addresses stay as
// they are: http_proxy=http://127.0.0.1:PORT points them here, and it takes such proxy-form requests.
// dotnet run --project stubs/Server -- [port]   (5080 by default)
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public static class LabServer
{
    public static void Main(string[] args) => Start(args.Length > 0 ? int.Parse(args[0]) : 5080).WaitForShutdown();

    public static WebApplication Start(int port)
    {
        JsonNode data = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));
        WebApplicationBuilder builder = WebApplication.CreateBuilder();
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        WebApplication app = builder.Build();
        app.Urls.Add($"http://127.0.0.1:{port}");

        app.MapPost("/api/login.php", async (HttpRequest request) =>
        {
            IFormCollection form = await request.ReadFormAsync();
            bool known = data["users"].AsArray().Any(u => (string)u["username"] == form["loginUser"] && (string)u["password"] == form["loginPass"]);
            return known ? Results.Text("Login Success") : Results.Unauthorized();
        });

        app.MapGet("/api/get_datatypes.php", () =>
            Results.Json(new { recordsTotal = data["datatypes"].AsArray().Count.ToString(), datatypes = data["datatypes"] }));

        app.MapGet("/api/get_general_screen_texts.php", (string lang) =>
        {
            JsonNode[] texts = data["screen_texts"].AsArray().Where(t => string.Equals((string)t["lang"], lang, StringComparison.OrdinalIgnoreCase)).ToArray();
            return Results.Json(new { recordsTotal = texts.Length, datatypes = texts });
        });

        app.MapGet("/api/get_data.php", (int obj_id, int datatype_id) =>
        {
            JsonNode obj = data["objects"].AsArray().FirstOrDefault(o => (int)o["id"] == obj_id);
            if (obj == null) return Results.NotFound();
            JsonNode[] texts = obj["obj_texts"].AsArray().Where(t => (int)t["datatype_id"] == datatype_id).Select(t => t.DeepClone()).ToArray();
            foreach (JsonNode text in texts) text["spots_available"] = text["obj_spots"].AsArray().Count > 0;
            var found = new JsonObject { ["id"] = obj_id, ["obj_title"] = (string)obj["obj_title"], ["obj_texts"] = new JsonArray(texts), ["text_available"] = texts.Length > 0 };
            return Results.Json(new { objectsTotal = 1, objects = new[] { found } });
        });

        app.Start();
        return app;
    }
}
