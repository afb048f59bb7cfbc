// Stand-in for the backend server: each API's test route answers 200 and names the api and version.
// The activation address belongs to a licence server, whose stand-in always refuses (403).
var app = WebApplication.Create(args);

app.MapGet("/activation", () => Results.StatusCode(StatusCodes.Status403Forbidden));
app.MapGet("/{api}/{version}/{route}", (string api, string version) => $"{api} {version}");

app.Run();
