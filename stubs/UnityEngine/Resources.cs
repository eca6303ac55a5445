// Stand-in for Unity's bundled resources (UnityEngine.Resources/TextAsset), which can't be had here: assets
// are files under the program output's Resources/ folder. A name is a path below it, with or without
// the file's extension (so "semver" and "synths-public.json" both work); a missing asset loads as null.
using System.Text;

namespace UnityEngine;

public static class Resources
{
    private static readonly Dictionary<(Type, string), Object> Loaded = new();

    public static T Load<T>(string path) where T : Object
    {
        if (Loaded.TryGetValue((typeof(T), path), out var cached)) return (T)cached;
        var file = Find(path);
        if (file == null) return null;
        Object asset = typeof(T) == typeof(TextAsset) ? new TextAsset(File.ReadAllBytes(file)) : (T)Activator.CreateInstance(typeof(T), true);
        asset.name = Path.GetFileNameWithoutExtension(path);
        return (T)(Loaded[(typeof(T), path)] = asset);
    }

    private static string Find(string path)
    {
        var full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
        if (File.Exists(full)) return full;
        var dir = Path.GetDirectoryName(full);
        return Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(full) + ".*").OrderBy(f => f).FirstOrDefault() : null;
    }
}

public class TextAsset : Object
{
    public TextAsset(byte[] bytes) { this.bytes = bytes; }
    public byte[] bytes { get; }
    public string text => Encoding.UTF8.GetString(bytes);
}
