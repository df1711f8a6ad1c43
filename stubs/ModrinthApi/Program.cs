// Stand-in for the Modrinth API server, which this machine can't reach: answers the two requests
// that ZenteRex sends from the JSON array of versions in the file named by --versions.
using System.Text.Json.Nodes;

var app = WebApplication.Create(args);
var versions = JsonNode.Parse(File.ReadAllText(app.Configuration["versions"])).AsArray();

IResult Find(Func<JsonNode, bool> match) => versions.FirstOrDefault(match) is { } v ? Results.Ok(v) : Results.NotFound();

app.MapGet("/v2/version/{id}", (string id) => Find(v => (string)v["id"] == id));
app.MapGet("/v2/version_file/{hash}", (string hash) => Find(v => v["files"].AsArray().Any(f => (string)f["hashes"]["sha1"] == hash)));
app.Run();
