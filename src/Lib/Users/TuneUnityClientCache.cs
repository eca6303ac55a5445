/*
 * Places the client cache in a "cache" folder under Unity's persistent data path, creating it at
 * construction if absent so later disk writes have a target.
 */
using IZ.Core.Contexts;
using System.IO;
using Veldetro.Client;
using UnityEngine;

namespace Lib.Users
{
    public class TuneUnityClientCache : TuneClientCache
    {
        public override sealed string DiskPath { get; }

        public TuneUnityClientCache(IZContext context) : base(context)
        {
            DiskPath = Path.Combine(Application.persistentDataPath, "cache");
            if (!Directory.Exists(DiskPath))
            {
                Directory.CreateDirectory(DiskPath);
            }
        }
    }
}
