// A stand-in for the online leaderboard server that lbmanager calls, written from its two calls.
// GET /lb/{code}/add/{name}/{score} stores an entry; GET /lb/{code}/pipe/ answers every entry stored so
// far, best score first, one "name|score" a line; a '|' or line break in a name would break those lines,
// so each is stored as '_'. Entries are kept in memory for the run, on one board whatever the code.
// Bind it to this machine: --urls http://127.0.0.1:PORT
using Microsoft.AspNetCore.Http.Features;

var app = WebApplication.Create(args);
var board = new List<(string name, int score)>();

// The name arrives URL-escaped. It is read from the raw target, as the decoded path of a request sent
// through a proxy has an escaped slash in the name split into two segments.
app.MapGet("/lb/{code}/add/{**entry}", (HttpContext context) =>
{
    string[] parts = context.Features.Get<IHttpRequestFeature>().RawTarget.Split('/');
    lock (board)
    {
        board.Add((string.Join("_", Uri.UnescapeDataString(parts[^2]).Split('|', '\n')), int.Parse(parts[^1])));
    }
});

app.MapGet("/lb/{code}/pipe", () =>
{
    lock (board)
    {
        return string.Concat(board.OrderByDescending(e => e.score).Select(e => e.name + "|" + e.score + "\n"));
    }
});

app.Run();
