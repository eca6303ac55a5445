// Stand-in for the maker's IZ framework (IZ.Core.Json), which can't be had: JSON over
// System.Text.Json.
using System.Text.Json;
using IZ.Core.Contexts;

namespace IZ.Core.Json;

public static class ZJson
{
    private static readonly JsonSerializerOptions Options = new()
    {
        PropertyNameCaseInsensitive = true,
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
    };

    public static string SerializeObject(object obj) => JsonSerializer.Serialize(obj, obj?.GetType() ?? typeof(object), Options);

    public static T DeserializeObject<T>(IZContext context, string json) => JsonSerializer.Deserialize<T>(json, Options);
}
