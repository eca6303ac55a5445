#pragma warning disable 1591
using Veldetro.Xml.MusicXml.BaseClasses;
using IZ.Core.Data.Attributes;

namespace Veldetro.Xml.MusicXml.Generated
{
	/// <summary>
	/// MusicXML v4.0
	/// </summary>
	public class Pppppp : Veldetro.Xml.MusicXml.BaseClasses.MXml
	{
	}
}
#pragma warning restore 1591
