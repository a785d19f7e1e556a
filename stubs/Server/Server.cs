// Stand-in for the lab's web API (login.php, get_datatypes.php, get_general_screen_texts.php, get_data.php):
// a small ASP.NET server on 127.0.0.1 with its records in data.json beside it. The scripts' addresses stay as
// they are: http_proxy=http://127.0.0.1:PORT points them here, and it takes such proxy-form requests. For the
// https address (login) https_proxy points here too: it answers the CONNECT and serves TLS with a certificate of
// its own for the lab's host, written to lab.crt beside it; SSL_CERT_FILE names that file to the app.
// dotnet run --project stubs/Server -- [port]   (5080 by default)
using System;
using System.Buffers;
using System.IO;
using System.IO.Pipelines;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Connections;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Server.Kestrel.Core;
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
        X509Certificate2 certificate = Certificate("www.microscope-lab.example");
        builder.WebHost.ConfigureKestrel(kestrel => kestrel.Listen(IPAddress.Loopback, port, listen =>
        {
            ConnectionDelegate plain = null;
            listen.Protocols = HttpProtocols.Http1;
            listen.Use(next => async connection => await (await Tunnel(connection.Transport) ? next : plain)(connection));
            listen.UseHttps(certificate);
            listen.Use(next => plain = next);
        }));
        WebApplication app = builder.Build();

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

    public static string CertificateFile => Path.Combine(AppContext.BaseDirectory, "lab.crt");

    static X509Certificate2 Certificate(string host)
    {
        var request = new CertificateRequest("CN=" + host, RSA.Create(2048), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        var names = new SubjectAlternativeNameBuilder();
        names.AddDnsName(host);
        request.CertificateExtensions.Add(names.Build());
        X509Certificate2 certificate = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1));
        File.WriteAllText(CertificateFile, certificate.ExportCertificatePem());
        return certificate;
    }

    // A connection that opens with CONNECT gets its answer and goes on into TLS; any other is left unread.
    static async Task<bool> Tunnel(IDuplexPipe transport)
    {
        while (true)
        {
            ReadResult read = await transport.Input.ReadAsync();
            string head = Encoding.ASCII.GetString(read.Buffer.ToArray());
            int end = head.IndexOf("\r\n\r\n");
            if (!head.StartsWith("CONNECT ") && (head.Length >= 8 || read.IsCompleted))
            {
                transport.Input.AdvanceTo(read.Buffer.Start);
                return false;
            }
            if (end >= 0)
            {
                transport.Input.AdvanceTo(read.Buffer.GetPosition(end + 4));
                await transport.Output.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection Established\r\n\r\n"));
                return true;
            }
            transport.Input.AdvanceTo(read.Buffer.Start, read.Buffer.End);
        }
    }
}
