// Stand-in for the school-management server's GetSession API (…/VALRELINEducacional/GetSession?key=K), which can't be had here.
// Answers GET …/GetSession?key=K with {"data":[…]}: the records that the JSON file named by the first argument keeps under K, [] for an unknown key.
using System.Net;
using System.Text;
using System.Text.Json.Nodes;

JsonObject sessions = JsonNode.Parse(File.ReadAllText(args[0]))!.AsObject();
HttpListener listener = new HttpListener();
listener.Prefixes.Add("http://localhost:8080/");
listener.Start();
Console.WriteLine("GetSession stand-in listening on http://localhost:8080/");
while (true)
{
    HttpListenerContext context = listener.GetContext();
    string? key = context.Request.QueryString["key"];
    if (context.Request.HttpMethod != "GET" || !context.Request.Url!.AbsolutePath.EndsWith("/GetSession"))
        context.Response.StatusCode = 404;
    else
    {
        JsonNode? records = key == null ? null : sessions[key];
        byte[] body = Encoding.UTF8.GetBytes("{\"data\":" + (records?.ToJsonString() ?? "[]") + "}");
        context.Response.ContentType = "application/json; charset=utf-8";
        context.Response.OutputStream.Write(body);
    }
    context.Response.Close();
}
