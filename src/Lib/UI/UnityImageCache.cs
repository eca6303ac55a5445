#nullable enable

using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using UnityEngine;

namespace Lib.UI
{
  /// <summary>
  /// Downloads images once: each is kept in memory and on disk (temporaryCachePath/images) with
  /// its ETag and Last-Modified, and fetched again only when the server says it changed. Images
  /// are not decoded here: the texture takes the size from the PNG or JPEG header.
  /// </summary>
  public static class UnityImageCache
  {
    private static readonly ConcurrentDictionary<string, Texture2D> Textures = new();
    private static readonly HttpClient Http = new();
    private static readonly JsonSerializerOptions MetaJson = new() { IncludeFields = true };

    private static string CacheDir => Directory.CreateDirectory(Path.Combine(Application.temporaryCachePath, "images")).FullName;

    private static string CachePath(string url) =>
      Path.Combine(CacheDir, Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(url))));

    /// <summary>
    /// The image at the URL, or null when it can't be had (nor was cached before).
    /// </summary>
    public static async UniTask<Texture2D?> GetTexture(IZContext context, string url)
    {
      if (Textures.TryGetValue(url, out var known)) return known;
      var path = CachePath(url);
      var meta = File.Exists(path + ".json") ? JsonSerializer.Deserialize<UnityImageMeta>(File.ReadAllText(path + ".json"), MetaJson) : null;
      byte[]? bytes = null;
      try
      {
        using var request = new HttpRequestMessage(HttpMethod.Get, url);
        if (meta != null && File.Exists(path))
        {
          if (!string.IsNullOrEmpty(meta.etag)) request.Headers.IfNoneMatch.Add(EntityTagHeaderValue.Parse(meta.etag));
          if (DateTimeOffset.TryParse(meta.lastModified, out var since)) request.Headers.IfModifiedSince = since;
        }
        using var reply = await Http.SendAsync(request);
        if (reply.StatusCode == HttpStatusCode.NotModified)
        {
          bytes = await File.ReadAllBytesAsync(path);
        }
        else
        {
          reply.EnsureSuccessStatusCode();
          bytes = await reply.Content.ReadAsByteArrayAsync();
          await File.WriteAllBytesAsync(path, bytes);
          meta = new UnityImageMeta
          {
            etag = reply.Headers.ETag?.ToString(),
            lastModified = reply.Content.Headers.LastModified?.ToString("R"),
            fetchedUnix = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
          };
          await File.WriteAllTextAsync(path + ".json", JsonSerializer.Serialize(meta, MetaJson));
        }
      }
      catch (Exception e)
      {
        ZContexts.Warning(context.Log, e, "[IMG] download failed {url}", url);
        if (File.Exists(path)) bytes = await File.ReadAllBytesAsync(path);
      }

      var texture = bytes == null ? null : ToTexture(bytes);
      if (texture == null) return null;
      texture.name = url;
      return Textures[url] = texture;
    }

    /// <summary>
    /// A blank texture of the image's size, read from a PNG (IHDR) or JPEG (SOFn) header; null
    /// for anything else.
    /// </summary>
    private static Texture2D? ToTexture(byte[] b)
    {
      if (b.Length > 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
        return new Texture2D(BigEndian(b, 16, 4), BigEndian(b, 20, 4), TextureFormat.RGBA32, false);
      for (var i = 2; b.Length > 9 && b[0] == 0xFF && b[1] == 0xD8 && i + 9 < b.Length;)
      {
        if (b[i] != 0xFF) return null;
        var marker = b[i + 1];
        if (marker is >= 0xC0 and <= 0xCF and not 0xC4 and not 0xC8 and not 0xCC)
          return new Texture2D(BigEndian(b, i + 7, 2), BigEndian(b, i + 5, 2), TextureFormat.RGBA32, false);
        i += 2 + BigEndian(b, i + 2, 2);
      }
      return null;
    }

    private static int BigEndian(byte[] b, int at, int count)
    {
      var v = 0;
      for (var i = 0; i < count; i++) v = (v << 8) | b[at + i];
      return v;
    }
  }
}
