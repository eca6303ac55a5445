namespace Veldetro.Xml.MusicXml.Generator
{
    /// <summary>How often a child element may occur, as the element pages state it.</summary>
    public enum MusicXmlRepetition
    {
        Required,
        Optional,
        ZeroOrMoreTimes,
    }

    /// <summary>Whether a generated property maps a child element or an attribute.</summary>
    public enum MusicXmlPurpose
    {
        Content,
        Attribute,
    }
}
