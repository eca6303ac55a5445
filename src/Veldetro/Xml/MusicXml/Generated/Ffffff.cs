/*
 * Empty class for the ffffff element; it declares no properties of its own.
 */
#nullable disable

namespace Veldetro.Xml.MusicXml.Generated;

using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

public class Ffffff :MXml
{
}
