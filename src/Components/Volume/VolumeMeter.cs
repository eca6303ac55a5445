using System;
using IZ.Core.Contexts;
using Lib.Behaviours;
using UnityEngine.UIElements;

namespace Components.Volume {
/// <summary>
/// A bar ("level") whose width is the loudest sample of the last block of 16-bit microphone data.
/// </summary>
public class VolumeMeter : TuneUiController {
	private readonly VisualElement _level;

	private float _volume;

	public VolumeMeter(IZContext context, VisualElement root) : base(context, root) {
		_level = Q<VisualElement>("level");
	}

	/// <summary>
	/// Data is little-endian signed 16-bit samples; full scale (±32768) fills the bar.
	/// </summary>
	public void UpdateVolume(byte[] data) {
		var peak = 0;
		for (var i = 0; i + 1 < data.Length; i += 2) peak = Math.Max(peak, Math.Abs((int)BitConverter.ToInt16(data, i)));
		_volume = peak / 32768f;
		RenderData();
	}

	public override void RenderData() {
		_level.style.width = new Length(_volume * 100, LengthUnit.Percent);
	}
}
}
