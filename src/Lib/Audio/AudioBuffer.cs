namespace Lib.Audio
{
	/// <summary>
	/// Audio engine settings as stored in the preferences (text); a missing or unreadable value
	/// gives the default. Buffers and the update period are in milliseconds.
	/// </summary>
	public static class AudioBuffer
	{
		public const ushort DefaultOutputBuffer = 40;
		public const ushort DefaultInputBuffer = 40;
		public const ushort DefaultUpdatePeriod = 10;
		public const ushort DefaultSampleRate = 48000;

		public static ushort ParseOutputBuffer(string value) => Parse(value, DefaultOutputBuffer);
		public static ushort ParseInputBuffer(string value) => Parse(value, DefaultInputBuffer);
		public static ushort ParseUpdatePeriod(string value) => Parse(value, DefaultUpdatePeriod);
		public static ushort ParseSampleRate(string value) => Parse(value, DefaultSampleRate);

		/// <summary>
		/// Zero counts as unset.
		/// </summary>
		private static ushort Parse(string value, ushort defaultValue) =>
			ushort.TryParse(value, out var parsed) && parsed > 0 ? parsed : defaultValue;
	}

	[System.Flags]
	public enum AudioPrefFlag
	{
		None = 0,
		/// <summary>
		/// Instruments are heard through the speakers as they are played.
		/// </summary>
		LoopbackInstruments = 1,
	}
}
