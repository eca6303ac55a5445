/*
 * Holds the octave for one key-signature entry. Value is the octave number, Number picks which
 * entry it applies to, and Cancel redirects it to the parent Key's cancel element.
 */
using System;
using System.ComponentModel.DataAnnotations;
using IZ.Core.Data.Attributes;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated;

[ Serializable ]
public class KeyOctave : MXml
{
    [MusicXmlContent("#text")]
    public int Value { get; set; }
    
    /// <summary>
    /// The rule that Cancel may be true only if the parent Key has a Cancel is not enforced here.
    /// </summary>
    [MusicXmlAttribute("cancel")]
    [ApiDocs("If set to yes, then the number refers to the canceling key signature specified by the &lt;cancel&gt; element in the parent &lt;key&gt; element. It cannot be set to yes if there is no corresponding &lt;cancel&gt; element within the parent &lt;key&gt; element. It is no if absent.")]
    public bool? Cancel { get; set; }
    
    /// <summary>
    /// Number is a non-nullable uint, so an unset value reads as 0 even though the documented
    /// values start at 1.
    /// </summary>
    [MusicXmlAttribute("number")]
    [ApiDocs("A positive integer that refers to the key signature element in left-to-right order.")]
    public uint Number { get; set; }
}
