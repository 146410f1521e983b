// Stand-in for the ad-settings web service, which can't be had here. Listens on 127.0.0.1 only, at
// the port given as the argument, and answers POST /FR.svc/GetAdsSettings as the service does: the
// settings document of settings.json, beside this program, sent as one JSON string.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

var listener = new HttpListener();
listener.Prefixes.Add($"http://127.0.0.1:{args[0]}/");
listener.Start();
Console.WriteLine($"Ads settings service listening on 127.0.0.1:{args[0]}");
var asString = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
while (true)
{
    HttpListenerContext context = listener.GetContext();
    HttpListenerResponse response = context.Response;
    byte[] body = new byte[0];
    if (context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath == "/FR.svc/GetAdsSettings")
    {
        string settings = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "settings.json"))).ToJsonString();
        body = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(settings, asString));
        response.ContentType = "application/json";
    }
    else
    {
        response.StatusCode = 404;
    }
    Console.WriteLine($"{context.Request.HttpMethod} {context.Request.Url.AbsolutePath}: {response.StatusCode}");
    response.OutputStream.Write(body);
    response.Close();
}
