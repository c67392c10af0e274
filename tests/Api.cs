using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace MooviWeb.Tests;

// Calls the running program as the handheld client does: POST /<Page>.aspx/<Method> with a JSON
// object of the parameters, answer in "d".
static class Api
{
    static readonly HttpClient http = new HttpClient { BaseAddress = new Uri(Environment.GetEnvironmentVariable("MOOVI_URL") ?? "http://127.0.0.1:8080/") };
    public const string T = "TERM01", Op = "MARIO";

    public static (HttpStatusCode Status, JsonNode Body) Post(string pageMethod, object args)
    {
        var content = new StringContent(JsonSerializer.Serialize(args ?? new { }), Encoding.UTF8, "application/json");
        var res = http.PostAsync(pageMethod, content).Result;
        return (res.StatusCode, JsonNode.Parse(res.Content.ReadAsStringAsync().Result));
    }

    // The method's string answer, parsed as JSON when it holds JSON.
    public static JsonNode D(string pageMethod, object args = null)
    {
        var (status, body) = Post(pageMethod, args);
        Assert.True(status == HttpStatusCode.OK, body?.ToJsonString());
        var d = body["d"];
        if (d == null) return null;
        var s = d.GetValue<string>();
        return s.Length > 0 && (s[0] == '[' || s[0] == '{' || s[0] == '"') ? JsonNode.Parse(s) : JsonValue.Create(s);
    }

    public static HttpStatusCode Get(string page) => http.GetAsync(page).Result.StatusCode;

    public static JsonArray Rows(string pageMethod, object args = null) => D(pageMethod, args) as JsonArray ?? new JsonArray();

    public static string S(this JsonNode n, string key) => n[key]?.ToString();
}
