/*
 * Models the empty sfp dynamics element, which carries no properties; its type alone identifies
 * it.
 */
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

public class Sfp : MXml
{
    public Sfp(){}
}
