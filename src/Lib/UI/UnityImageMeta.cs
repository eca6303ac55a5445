/*
 * Holds HTTP cache validators for a downloaded image: its ETag, its Last-Modified value and the
 * Unix time of the last fetch.
 */
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Requests;
using System;
using System.Collections.Concurrent;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;
using Path = System.IO.Path;

namespace Lib.UI
{
    [Serializable]
    public class UnityImageMeta
    {
        public string etag;         // HTTP ETag
        public string lastModified; // HTTP Last-Modified
        public long fetchedUnix;    // when we last downloaded
    }
}
