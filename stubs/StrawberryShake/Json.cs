// Stand-in for StrawberryShake (the GraphQL client runtime, not served here): reading reply JSON.
using System.Text.Json;

namespace StrawberryShake.Json;

public static class JsonElementExtensions
{
    /// <summary>The object's property, or null when it is absent or the element is no object.</summary>
    public static JsonElement? GetPropertyOrNull(this JsonElement obj, string name) =>
        obj.ValueKind == JsonValueKind.Object && obj.TryGetProperty(name, out var p) ? p : null;

    public static JsonElement? GetPropertyOrNull(this JsonElement? obj, string name) => obj?.GetPropertyOrNull(name);
}
