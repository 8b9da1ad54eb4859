// Stand-in for the game's web side (its file server and its game server): a small local web
// server on the framework's own web server, listening on 127.0.0.1 only. It serves the files
// under the root folder (weburl.txt, Net.txt, resource files, APKs); answers the redeem-code
// request (GET .../xctg.jsp?key=CODE) from a file of codes, each used once, as
// "code:C,reward:R,spreetype:null" (C: 0 given, 1 no such code, 2 already used, with R 0); gives a user id
// to HttpHelper's post {"code":"10000","content":"{\"uName\":NAME}"}, the same id for the same
// name, as {"content":"{\"uId\":ID,\"state\":1}"}; and keeps the crash reports posted to /game/ (the
// host the game registers with the phone) in ROOT/crashes.txt. What it was sent is kept in
// Received and printed.
// Usage: dotnet run --project stubs/Server -- --port 8080 --root Assets/Web [--codes FILE]
// The codes file (default ROOT/codes.txt, never served) holds "CODE REWARD" a line, REWARD as the
// game reads it: the amount (a multiple of ten) plus its kind, 1 gold or 2 jewels (501 = 500 gold).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public class WebServer
{
    readonly WebApplication m_App;
    readonly string m_strRoot;
    readonly string m_strCodes;
    readonly string m_strCrashes;
    readonly Dictionary<string, string> m_dicCodes = new Dictionary<string, string>();
    readonly HashSet<string> m_setUsed = new HashSet<string>();
    readonly Dictionary<string, int> m_dicUserID = new Dictionary<string, int>();

    /// <summary>Each request, as "METHOD /path?query body".</summary>
    public readonly List<string> Received = new List<string>();
    public int Port { get; private set; }

    /// <summary>Starts serving on 127.0.0.1:port (0 = a free port, see Port).</summary>
    public WebServer(int port, string root, string codes = null)
    {
        m_strRoot = Path.GetFullPath(root);
        m_strCodes = Path.GetFullPath(codes ?? Path.Combine(root, "codes.txt"));
        m_strCrashes = Path.Combine(m_strRoot, "crashes.txt");
        if (File.Exists(m_strCodes))
            foreach (string[] line in File.ReadAllLines(m_strCodes).Select(l => l.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
                if (line.Length >= 2 && !line[0].StartsWith("#")) m_dicCodes[line[0]] = line[1];

        WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        m_App = builder.Build();
        m_App.Urls.Add("http://127.0.0.1:" + port);
        m_App.Run(Handle);
        m_App.StartAsync().Wait();
        Port = new Uri(m_App.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First()).Port;
    }

    public void Stop()
    {
        m_App.StopAsync().Wait();
    }

    async Task Handle(HttpContext ctx)
    {
        HttpRequest req = ctx.Request;
        string body = await new StreamReader(req.Body).ReadToEndAsync();
        string line = req.Method + " " + req.Path + req.QueryString + " " + body;
        Console.WriteLine("Server: " + line);
        lock (Received) Received.Add(line);

        if (req.Path.Value.EndsWith("/xctg.jsp"))
        {
            await ctx.Response.WriteAsync(Redeem(req.Query["key"]));
            return;
        }
        if (req.Method == "POST" && req.Path.Value == "/game/")
        {
            lock (m_strCrashes) File.AppendAllText(m_strCrashes, body + "\n");
            return;
        }
        if (req.Method == "POST")
        {
            string reply = Post(body);
            if (reply == null) ctx.Response.StatusCode = 404;
            else await ctx.Response.WriteAsync(reply);
            return;
        }
        string file = Path.GetFullPath(Path.Combine(m_strRoot, Uri.UnescapeDataString(req.Path.Value).TrimStart('/')));
        if (!file.StartsWith(m_strRoot + Path.DirectorySeparatorChar) || file == m_strCodes || !File.Exists(file))
        {
            ctx.Response.StatusCode = 404;
            return;
        }
        await ctx.Response.SendFileAsync(file);
    }

    string Redeem(string key)
    {
        string reward;
        lock (m_setUsed)
        {
            if (key == null || !m_dicCodes.TryGetValue(key, out reward)) return "code:1,reward:0,spreetype:null";
            if (!m_setUsed.Add(key)) return "code:2,reward:0,spreetype:null";
        }
        return "code:0,reward:" + reward + ",spreetype:null";
    }

    /// <summary>The reply to a user-id post, or null for any other body.</summary>
    string Post(string body)
    {
        try
        {
            JsonElement root = JsonDocument.Parse(body).RootElement;
            JsonElement code, content;
            if (root.TryGetProperty("code", out code) && code.GetString() == "10000" && root.TryGetProperty("content", out content))
            {
                string name = JsonDocument.Parse(content.GetString()).RootElement.GetProperty("uName").GetString();
                int id;
                lock (m_dicUserID)
                {
                    if (!m_dicUserID.TryGetValue(name, out id)) m_dicUserID[name] = id = 10001 + m_dicUserID.Count;
                }
                return "{\"code\":\"10000\",\"status\":\"1\",\"content\":\"{\\\"uId\\\":" + id + ",\\\"state\\\":1}\"}";
            }
        }
        catch (JsonException) { }
        return null;
    }

    public static void Main(string[] args)
    {
        int port = 8080;
        string root = ".", codes = null;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--port") port = int.Parse(args[i + 1]);
            else if (args[i] == "--root") root = args[i + 1];
            else if (args[i] == "--codes") codes = args[i + 1];
        }
        WebServer server = new WebServer(port, root, codes);
        Console.WriteLine("Server: http://127.0.0.1:" + server.Port + "/ serving " + server.m_strRoot);
        server.m_App.WaitForShutdown();
    }
}
