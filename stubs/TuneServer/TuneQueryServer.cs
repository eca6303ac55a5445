// Stand-in for the app's GraphQL server, which is not rebuilt: answers the client's queries
// (TuneQuery) over HTTP on loopback, at the address the client posts to (the app's GraphQlUrl
// setting), from the songs the app's model store serves to a caller without a session.
using System.Net;
using System.Text.Json;
using System.Text.RegularExpressions;
using IZ.Core.Contexts;
using Veldetro.Client;
using Veldetro.Core.Clients;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;

namespace TuneServer;

public class TuneQueryServer : IDisposable
{
    private record Field(string Name, List<Field> Selection);

    private readonly ZApp _app;
    private readonly HttpListener _listener = new();

    public TuneQueryServer(ZApp app)
    {
        _app = app;
        _listener.Prefixes.Add(((TuneClientAppSettings)app.Settings).GraphQlUrl);
        _listener.Start();
        _ = Serve();
    }

    private async Task Serve()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext http;
            try { http = await _listener.GetContextAsync(); }
            catch (Exception) when (!_listener.IsListening) { return; }
            Dictionary<string, object> reply;
            try
            {
                using var body = await JsonDocument.ParseAsync(http.Request.InputStream);
                reply = new() { ["data"] = Answer(body.RootElement.GetProperty("query").GetString()) };
            }
            catch (Exception ex)
            {
                reply = new() { ["errors"] = new[] { new { message = ex.Message } } };
            }
            http.Response.ContentType = "application/json";
            await JsonSerializer.SerializeAsync(http.Response.OutputStream, reply);
            http.Response.Close();
        }
    }

    private Dictionary<string, object> Answer(string query)
    {
        var tokens = Regex.Matches(query, "[_A-Za-z][_0-9A-Za-z]*|[{}]").Select(m => m.Value).ToList();
        var i = tokens.IndexOf("{");
        return ParseSelection(tokens, ref i).ToDictionary(f => f.Name, f => Select(Resolve(f.Name), f));
    }

    private static List<Field> ParseSelection(List<string> tokens, ref int i)
    {
        var set = new List<Field>();
        for (i++; tokens[i] != "}";)
        {
            var name = tokens[i++];
            set.Add(new Field(name, tokens[i] == "{" ? ParseSelection(tokens, ref i) : null));
        }
        i++;
        return set;
    }

    private static object Select(Dictionary<string, object> value, Field field) =>
        field.Selection?.ToDictionary(f => f.Name, f => value.TryGetValue(f.Name, out var v) ? v
            : throw new ArgumentException($"Cannot query field '{f.Name}' on type '{value["__typename"]}'."))
        ?? throw new ArgumentException($"Field '{field.Name}' needs a selection.");

    private Dictionary<string, object> Resolve(string field) => field switch
    {
        "songs" => Songs(),
        _ => throw new ArgumentException($"Cannot query field '{field}' on type 'Query'."),
    };

    /// <summary>NotePitch: the first played note of the songs served (the client sends no session, so shared or
    /// public scores that are not deleted), with its frequency in Hz.</summary>
    private Dictionary<string, object> Songs()
    {
        var note = _app.Data.All<Score>().Where(s => s.DeletedAt == null && s.License >= License.Shared).SelectMany(s => s.Parts).SelectMany(p => p.Staves).SelectMany(s => s.Measures)
            .SelectMany(m => m.Marks).SelectMany(m => m.PlayedNotes).FirstOrDefault() ?? throw new KeyNotFoundException("No songs");
        var pitch = note.Pitch;
        return new()
        {
            ["__typename"] = "NotePitch",
            ["noteName"] = new NoteNameSerializer().Format((NoteName)(int)pitch.NoteName),
            ["pitch"] = 440 * Math.Pow(2, (pitch.ToSemitoneNumber() - 69) / 12.0),
        };
    }

    public void Dispose() => _listener.Close();
}
