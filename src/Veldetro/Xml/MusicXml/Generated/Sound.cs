/*
 * Models a MusicXML sound element as a plain property bag, with no logic of its own. Each property
 * carries an attribute that names the XML attribute or child element it stands for, and the MXml
 * base type ties the class into the rest of the model. Reading and writing are left to whatever
 * code inspects those attributes. Nullable value types and null references keep an omitted
 * attribute or child distinct from one that is stated.
 */
using IZ.Core.Data.Attributes;
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Sound : MXml
    {
        /// <summary>
        /// A single optional child element, null on a new instance until one is assigned.
        /// </summary>
        [MusicXmlContent("swing")]
        public Swing Swing { get; set; }

        /// <summary>
        /// Also a single child, left null when the source has no offset element.
        /// </summary>
        [MusicXmlContent("offset")]
        public Offset Offset { get; set; }

        /// <summary>
        /// Matched by shared name text with Tocoda on the sound where the forward jump starts.
        /// </summary>
        [ApiDocs("Indicates the end point for a forward jump to a coda sign. If there are multiple jumps, the value of these parameters can be used to name and distinguish them."), MusicXmlAttribute("coda")]
        public string Coda { get; set; }

        /// <summary>
        /// A nullable bool, so null means the attribute is absent rather than 'no'. How 'yes' text
        /// becomes true is decided where these tags are read.
        /// </summary>
        [ApiDocs("Indicates to go back to the beginning of the movement. When used it always has the value 'yes'.<br><br>By default, a dacapo attribute indicates that the jump should occur the first time through. The times that jumps occur can be changed by using the time-only attribute."), MusicXmlAttribute("dacapo")]
        public bool? Dacapo { get; set; }

        /// <summary>
        /// A string rather than a bool, because the value is a name that pairs this jump start with
        /// the sound whose Segno holds the same text.
        /// </summary>
        [ApiDocs("Indicates the starting point for a backward jump to a segno sign. If there are multiple jumps, the value of these parameters can be used to name and distinguish them.<br><br>By default, a dalsegno attribute indicates that the jump should occur the first time through. The times that jumps occur can be changed by using the time-only attribute."), MusicXmlAttribute("dalsegno")]
        public string Dalsegno { get; set; }

        /// <summary>
        /// Kept as text because it holds either yes/no or a number from 0 to 100, so a reader must
        /// handle both. For example, "50" means half pedalling and "100" equals yes.
        /// </summary>
        [ApiDocs("Effects playback of the the common right piano pedal and its MIDI controller equivalent. The yes value indicates the pedal is depressed; no indicates the pedal is released. A numeric value from 0 to 100 may also be used for half pedaling. This value is the percentage that the pedal is depressed. A value of 0 is equivalent to no, and a value of 100 is equivalent to yes."), MusicXmlAttribute("damper-pedal")]
        public string DamperPedal { get; set; }

        /// <summary>
        /// Example: 4 means a quarter note spans four divisions, so a sixteenth note is 1 division.
        /// </summary>
        [ApiDocs("If the segno or coda attributes are used, the divisions attribute can be used to indicate the number of divisions per quarter note. Otherwise sound and MIDI generating programs may have to recompute this."), MusicXmlAttribute("divisions")]
        public decimal? Divisions { get; set; }

        /// <summary>
        /// Worked example: with forte at 90, a value of 100 gives velocity 90 and a value of 50
        /// gives 45.
        /// </summary>
        [ApiDocs("Dynamics (or MIDI velocity) are expressed as a percentage of the default forte value (90 for MIDI 1.0)."), MusicXmlAttribute("dynamics")]
        public decimal? Dynamics { get; set; }

        /// <summary>
        /// The -180 to 180 range is not checked here, and any decimal is accepted.
        /// </summary>
        [ApiDocs("Allows placing of sound in a 3-D space relative to the listener, expressed in degrees ranging from -180 to 180. 0 is level with the listener, 90 is directly above, and -90 is directly below.<br><br>Deprecated as of Version 2.0. The &lt;elevation&gt; element in the &lt;midi-instrument&gt; element should be used instead. If both are present, the &lt;elevation&gt; element takes priority."), MusicXmlAttribute("elevation")]
        public decimal? Elevation { get; set; }

        /// <summary>
        /// Text because it holds either 'yes' or a numeric duration, which a reader must tell
        /// apart.
        /// </summary>
        [ApiDocs("Follows the final note or rest in a movement with a da capo or dal segno direction. If numeric, the value represents the actual duration of the final note or rest, which can be ambiguous in written notation and different among parts and voices. The value may also be 'yes' to indicate no change to the final duration."), MusicXmlAttribute("fine")]
        public string Fine { get; set; }

        [ApiDocs("Indicates that a forward repeat sign is implied but not displayed. It is used for example in two-part forms with repeats, such as a minuet and trio where no repeat is displayed at the start of the trio. This usually occurs after a barline. When used it always has the value of 'yes'."), MusicXmlAttribute("forward-repeat")]
        public bool? ForwardRepeat { get; set; }

        /// <summary>
        /// Uniqueness across the document is not enforced by this class.
        /// </summary>
        [ApiDocs("Specifies an ID that is unique to the entire document."), MusicXmlAttribute("id")]
        public string Id { get; set; }

        /// <summary>
        /// Example: 45 places the sound halfway between straight ahead and hard right.
        /// </summary>
        [ApiDocs("Allows placing of sound in a 3-D space relative to the listener, expressed in degrees ranging from -180 to 180. 0 is straight ahead, -90 is hard left, 90 is hard right, and -180 and 180 are directly behind the listener.<br><br>Deprecated as of Version 2.0. The &lt;pan&gt; element in the &lt;midi-instrument&gt; element should be used instead. If both are present, the &lt;pan&gt; element takes priority."), MusicXmlAttribute("pan")]
        public decimal? Pan { get; set; }

        [ApiDocs("Affects all following notes. Yes indicates pizzicato, no indicates arco."), MusicXmlAttribute("pizzicato")]
        public bool? Pizzicato { get; set; }

        /// <summary>
        /// Matched by name with Dalsegno on the sound where the backward jump starts.
        /// </summary>
        [ApiDocs("Indicates the end point for a backward jump to a segno sign. If there are multiple jumps, the value of these parameters can be used to name and distinguish them."), MusicXmlAttribute("segno")]
        public string Segno { get; set; }

        [ApiDocs("Effects playback of the the common left piano pedal and its MIDI controller equivalent. The yes value indicates the pedal is depressed; no indicates the pedal is released. A numeric value from 0 to 100 may also be used for half pedaling. This value is the percentage that the pedal is depressed. A value of 0 is equivalent to no, and a value of 100 is equivalent to yes."), MusicXmlAttribute("soft-pedal")]
        public string SoftPedal { get; set; }

        [ApiDocs("Effects playback of the the common center piano pedal and its MIDI controller equivalent. The yes value indicates the pedal is depressed; no indicates the pedal is released. A numeric value from 0 to 100 may also be used for half pedaling. This value is the percentage that the pedal is depressed. A value of 0 is equivalent to no, and a value of 100 is equivalent to yes."), MusicXmlAttribute("sostenuto-pedal")]
        public string SostenutoPedal { get; set; }

        /// <summary>
        /// Example: 120 means one quarter note lasts 0.5 seconds. A value of 0 is the prompt case,
        /// not a stop.
        /// </summary>
        [ApiDocs("Tempo is expressed in quarter notes per minute. If 0, the sound-generating program should prompt the user at the time of compiling a sound (MIDI) file."), MusicXmlAttribute("tempo")]
        public decimal? Tempo { get; set; }

        /// <summary>
        /// Plain string whose contents are not parsed here.
        /// </summary>
        [ApiDocs("Indicates which times to apply the sound element if the &lt;sound&gt; element applies only particular times through a repeat."), MusicXmlAttribute("time-only")]
        public string TimeOnly { get; set; }

        /// <summary>
        /// Pairs with the Coda end point that carries the same name.
        /// </summary>
        [ApiDocs("Indicates the starting point for a forward jump to a coda sign. If there are multiple jumps, the value of these parameters can be used to name and distinguish them.<br><br>By default, a tocoda attribute indicates the jump should occur the second time through. The times that jumps occur can be changed by using the time-only attribute."), MusicXmlAttribute("tocoda")]
        public string Tocoda { get; set; }

        /// <summary>
        /// One list holds all four child kinds, typed as the base class, so consumers must test
        /// each entry's runtime type. The initializer means a new Sound starts with an empty list,
        /// not null.
        /// </summary>
        [MusicXmlContent("instrument-change", "midi-device", "midi-instrument", "play")]
        public List<MXml> Children { get; set; } = new List<MXml>();

    }
}
