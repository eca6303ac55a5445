using System.Xml;

namespace Veldetro.Xml
{
	/// <summary>
	/// Loads XML documents for the MusicXML and MEI readers. DTDs are ignored and never fetched.
	/// </summary>
	public static class Xml
	{
		private static XmlReaderSettings Settings => new XmlReaderSettings
		{
			DtdProcessing = DtdProcessing.Ignore,
			XmlResolver = null,
		};

		public static XmlDocument FromFile(string path)
		{
			using var reader = XmlReader.Create(path, Settings);
			return Load(reader);
		}

		public static XmlDocument FromString(string xml)
		{
			using var reader = XmlReader.Create(new StringReader(xml), Settings);
			return Load(reader);
		}

		private static XmlDocument Load(XmlReader reader)
		{
			var document = new XmlDocument { XmlResolver = null };
			document.Load(reader);
			return document;
		}
	}
}
