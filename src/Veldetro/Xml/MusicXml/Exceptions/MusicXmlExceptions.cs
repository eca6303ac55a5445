/*
 * Exception types built on ZException. Both pass context, message and an optional inner exception
 * straight to the base, and the parse exception derives from MusicXmlException, so catching the
 * base also catches it.
 */
using IZ.Core.Contexts;
using IZ.Core.Exceptions;

namespace Veldetro.Xml.MusicXml.Exceptions;

public class MusicXmlException : ZException
{
    public MusicXmlException(IZContext context, string message, Exception? innerException = null)
        : base(context, message, innerException)
    {
    }
}

public class ParseMusicXmlException : MusicXmlException
{
    public ParseMusicXmlException(IZContext context, string message, Exception? innerException = null)
        : base(context, message, innerException)
    {
    }
}
