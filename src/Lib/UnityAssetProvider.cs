/*
 * Supplies asset bytes from Unity: bundled text assets loaded by resource name, and remote files
 * fetched with a buffered web request.
 */
using System.Threading.Tasks;
using Cysharp.Threading.Tasks;
using IZ.Core.Assets;
using IZ.Core.Contexts;
using IZ.Core.Json;
using UnityEngine;
using UnityEngine.Networking;

namespace Lib
{
	public class UnityAssetProvider : BaseAssetProvider
	{
		public override string Name => "UnityAssets";

		public override byte[] GetResourceContents(string name)
		{
			var asset = Resources.Load<TextAsset>(name);

			// A missing resource is logged and returned as null instead of throwing.
			if(asset == null)
			{
				ZContexts.Warning(Log, "[RESOURCE] missing {name}", name);
			}

			return asset == null 
				? null 
				: asset.bytes;
		}

		protected override async Task<byte[]> GetUrl(string url)
		{
			var req = await new UnityWebRequest(url) { downloadHandler = new DownloadHandlerBuffer() }.SendWebRequest().ToUniTask();

			// Any result other than Success becomes a SystemException carrying the request's error
			// text.
			if(req.result != UnityWebRequest.Result.Success)
			{
				throw new System.SystemException(req.error);
			}

			return req.downloadHandler.data;
		}
	}
}
