// Stand-in for Unity's HTTP client (UnityEngine.Networking.UnityWebRequest/DownloadHandlerBuffer), which
// can't be had here: the request runs on HttpClient and completes on the player loop, with Unity's
// result codes (a connection failure is ConnectionError, a status of 400 or more is ProtocolError).
using System.Net.Http;

namespace UnityEngine.Networking;

public class UnityWebRequest
{
    public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

    private static readonly HttpClient Http = new();

    public UnityWebRequest(string url) { this.url = url; }
    public string url { get; set; }
    public DownloadHandler downloadHandler { get; set; }
    public Result result { get; private set; } = Result.InProgress;
    public string error { get; private set; }

    public UnityWebRequestAsyncOperation SendWebRequest()
    {
        var op = new UnityWebRequestAsyncOperation(this);
        Task.Run(async () =>
        {
            try
            {
                using var res = await Http.SendAsync(new HttpRequestMessage(HttpMethod.Get, url));
                var body = await res.Content.ReadAsByteArrayAsync();
                if (downloadHandler != null) downloadHandler.data = body;
                (result, error) = res.IsSuccessStatusCode ? (Result.Success, null) : (Result.ProtocolError, $"HTTP/1.1 {(int)res.StatusCode} {res.ReasonPhrase}");
            }
            catch (Exception e)
            {
                (result, error) = (Result.ConnectionError, e.InnerException?.Message ?? e.Message);
            }
            op.Complete();
        });
        return op;
    }
}

public class UnityWebRequestAsyncOperation : AsyncOperation
{
    internal UnityWebRequestAsyncOperation(UnityWebRequest request) { webRequest = request; }
    public UnityWebRequest webRequest { get; }
}

public class DownloadHandler
{
    public byte[] data { get; internal set; }
}

public sealed class DownloadHandlerBuffer : DownloadHandler { }
