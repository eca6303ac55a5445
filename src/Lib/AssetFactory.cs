using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using UnityEngine;

namespace Lib
{
	/// <summary>
	/// Art the app draws with, loaded at startup: the sheet-music glyph sprites.
	/// </summary>
	public class AssetFactory : LogicBase
	{
		public SpriteSheet SheetMusicSprites { get; private set; } = new();

		public AssetFactory(TuneUnity context) : base(context)
		{
		}

		/// <summary>
		/// Reads the "SheetMusicSprites" resource: one glyph a line, "name width height" in pixels.
		/// </summary>
		public UniTask Startup()
		{
			var list = Resources.Load<TextAsset>("SheetMusicSprites");
			if (list == null)
			{
				ZContexts.Warning(Log, "[ASSETS] no SheetMusicSprites resource");
				return UniTask.CompletedTask;
			}

			foreach (var line in list.text.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
			{
				var parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				var texture = new Texture2D(int.Parse(parts[1]), int.Parse(parts[2]), TextureFormat.RGBA32, false) { name = parts[0] };
				SheetMusicSprites.Add(Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f)));
			}
			ZContexts.Debug(Log, "[ASSETS] {count} sheet music sprites", SheetMusicSprites.Count);
			return UniTask.CompletedTask;
		}

		public override void Dispose()
		{
			SheetMusicSprites = new SpriteSheet();
			base.Dispose();
		}
	}

	/// <summary>
	/// Sprites found by name.
	/// </summary>
	public class SpriteSheet
	{
		private readonly Dictionary<string, Sprite> _sprites = new();

		public int Count => _sprites.Count;

		public void Add(Sprite sprite) => _sprites[sprite.name] = sprite;

		public Sprite GetSprite(string name) => _sprites.GetValueOrDefault(name);
	}
}
