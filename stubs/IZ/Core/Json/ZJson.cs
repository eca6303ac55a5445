// Stand-in for the maker's IZ framework (IZ.Core.Json), which can't be had: JSON over
// System.Text.Json (camelCase names, enums as names, cycles dropped).
using System.Text.Json;
using System.Text.Json.Serialization;
using IZ.Core.Contexts;

namespace IZ.Core.Json;

public class ZJsonSerializationOpts
{
    public bool PrettyPrint { get; init; }
}

public static class ZJson
{
    private static readonly JsonSerializerOptions Options = Create(false);
    private static readonly JsonSerializerOptions Pretty = Create(true);

    private static JsonSerializerOptions Create(bool indented) => new()
    {
        PropertyNameCaseInsensitive = true,
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        ReferenceHandler = ReferenceHandler.IgnoreCycles,
        Converters = { new JsonStringEnumConverter() },
        WriteIndented = indented,
    };

    public static string SerializeObject(object obj, ZJsonSerializationOpts opts = null) =>
        JsonSerializer.Serialize(obj, obj?.GetType() ?? typeof(object), opts?.PrettyPrint == true ? Pretty : Options);

    public static T DeserializeObject<T>(string json) => JsonSerializer.Deserialize<T>(json, Options);

    public static T DeserializeObject<T>(IZContext context, string json) => DeserializeObject<T>(json);
}
