/*
 * Holds one MusicXML note as plain data. Properties marked MusicXmlContent hold child elements,
 * and those marked MusicXmlAttribute hold attributes, each tagged with its MusicXML name.
 * Single-valued children are reference types, so they stay null until assigned. Attribute values
 * use nullable types, so a missing attribute stays distinct from an explicit false or zero.
 * Repeatable children are lists that start empty. The class has no logic of its own: it sets no
 * defaults, checks no values and enforces no rules between properties.
 */
using System.Collections.Generic;
using Veldetro.Xml.MusicXml.BaseClasses;
using Veldetro.Xml.MusicXml.Interfaces;
using IZ.Core.Data.Attributes;
using System.Text.Json.Serialization;

namespace Veldetro.Xml.MusicXml.Generated
{
    public class Note : MXml
    {
        /// <summary>
        /// Like every single-valued child below, this stays null unless something assigns it, so
        /// readers must null-check before use.
        /// </summary>
        [MusicXmlContent("grace")]
		public Grace Grace
        {
			get;
			set;
        }

        [MusicXmlContent("chord")]
        public Chord Chord
        {
            get;
            set;
        }

        /// <summary>
        /// Pitch, Unpitched and Rest are independent properties. Setting one does not clear the
        /// others, so code that must choose between them has to check all three.
        /// </summary>
        [MusicXmlContent("pitch")]
        public Pitch Pitch
        {
            get;
            set;
        }

        [MusicXmlContent("unpitched")]
        public Unpitched Unpitched
        {
            get;
            set;
        }

        [MusicXmlContent("rest")]
        public Rest Rest
        {
            get;
            set;
        }

        [MusicXmlContent("cue")]
        public Cue Cue
        {
            get;
            set;
        }

        /// <summary>
        /// Duration is an object, not a number, so the divisions count has to be read from inside
        /// the Duration instance.
        /// </summary>
        [MusicXmlContent("duration")]
        public Duration Duration
        {
            get;
            set;
        }

        [MusicXmlContent("footnote")]
        public Footnote Footnote
        {
            get;
            set;
        }

        [MusicXmlContent("level")]
        public Level Level
        {
            get;
            set;
        }

        [MusicXmlContent("voice")]
        public Voice Voice
        {
            get;
            set;
        }

        /// <summary>
        /// System is not imported, so the type Type here cannot bind to System.Type. The property
        /// type and its name share the word Type without clashing.
        /// </summary>
        [MusicXmlContent("type")]
        public Type Type
        {
            get;
            set;
        }

        [MusicXmlContent("accidental")]
        public Accidental Accidental
        {
            get;
            set;
        }

        [MusicXmlContent("time-modification")]
        public TimeModification TimeModification
        {
            get;
            set;
        }

        [MusicXmlContent("stem")]
        public Stem Stem
        {
            get;
            set;
        }

        [MusicXmlContent("notehead")]
        public Notehead Notehead
        {
            get;
            set;
        }

        [MusicXmlContent("notehead-text")]
        public NoteheadText NoteheadText
        {
            get;
            set;
        }

        [MusicXmlContent("staff")]
        public Staff Staff
        {
            get;
            set;
        }

        [MusicXmlContent("play")]
        public Play Play
        {
            get;
            set;
        }

        [MusicXmlContent("listen")]
        public Listen Listen
        {
            get;
            set;
        }

        /// <summary>
        /// Being nullable, this keeps "attribute absent" (null) apart from an explicit 0. A decimal
        /// also holds fractional or negative divisions exactly, such as -0.5. Nothing here stops
        /// this being set on a note that stops a tie.
        /// </summary>
        [MusicXmlAttribute("attack")]
		[ApiDocs("Alters the starting time of the note from when it would otherwise occur based on the flow of durations - information that is specific to a performance. It is expressed in terms of divisions, either positive or negative. A &lt;note&gt; that stops a tie should not have an attack attribute. The attack and release attributes are independent of each other. The attack attribute only changes the starting time of a note.")]
        public decimal? Attack
        {
            get;
            set;
        }

        [MusicXmlAttribute("color")]
		[ApiDocs("Indicates the color of an element.")]
        public string Color
        {
            get;
            set;
        }

        [MusicXmlAttribute("default-x")]
		[ApiDocs("Changes the computation of the default horizontal position. The origin is changed relative to the start of the entire current measure, at either the left barline or the start of the system. Positive x is right and negative x is left.<br><br>This attribute provides higher-resolution positioning data than the &lt;offset&gt; element. Applications reading a MusicXML file that can understand both features should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultX
        {
            get;
            set;
        }

        [MusicXmlAttribute("default-y")]
		[ApiDocs("Changes the computation of the default vertical position. The origin is changed relative to the top line of the staff. Positive y is up and negative y is down.<br><br>This attribute provides higher-resolution positioning data than the placement attribute. Applications reading a MusicXML file that can understand both attributes should generally rely on this attribute for its greater accuracy.")]
        public decimal? DefaultY
        {
            get;
            set;
        }

        /// <summary>
        /// Stored exactly as given, with no scaling: a value of 110 stays 110, and no conversion to
        /// a MIDI velocity happens in this class.
        /// </summary>
        [MusicXmlAttribute("dynamics")]
		[ApiDocs("Corresponds to MIDI 1.0's Note On velocity, expressed in terms of percentage of the default forte value (90 for MIDI 1.0).")]
        public decimal? Dynamics
        {
            get;
            set;
        }

        [MusicXmlAttribute("end-dynamics")]
		[ApiDocs("Corresponds to MIDI 1.0's Note Off velocity, expressed in terms of percentage of the default forte value (90 for MIDI 1.0).")]
        public decimal? EndDynamics
        {
            get;
            set;
        }

        [MusicXmlAttribute("font-family")]
		[ApiDocs("A comma-separated list of font names.")]
        public string FontFamily
        {
            get;
            set;
        }

        /// <summary>
        /// Kept as text so that both keyword and numeric forms fit, such as "large" or "12". No
        /// parsing or validation happens here.
        /// </summary>
        [MusicXmlAttribute("font-size")]
		[ApiDocs("One of the CSS sizes or a numeric point size.")]
        public string FontSize
        {
            get;
            set;
        }

        [MusicXmlAttribute("font-style")]
		[ApiDocs("Normal or italic style.")]
        public string FontStyle
        {
            get;
            set;
        }

        [MusicXmlAttribute("font-weight")]
		[ApiDocs("Normal or bold weight.")]
        public string FontWeight
        {
            get;
            set;
        }

        /// <summary>
        /// Uniqueness across the document is not checked by this class. Duplicate ids can be stored
        /// without error.
        /// </summary>
        [MusicXmlAttribute("id")]
		[ApiDocs("Specifies an ID that is unique to the entire document.")]
        public string Id
        {
            get;
            set;
        }

        [MusicXmlAttribute("pizzicato")]
		[ApiDocs("Used when just this note is sounded pizzicato, vs. the &lt;pizzicato&gt; element which changes overall playback between pizzicato and arco.")]
        public bool? Pizzicato
        {
            get;
            set;
        }

        /// <summary>
        /// Null, false and true are three different states. Null must be kept, because the
        /// documented fallback for a missing print-dot depends on PrintObject, and turning null
        /// into false would lose that.
        /// </summary>
        [MusicXmlAttribute("print-dot")]
		[ApiDocs("Controls the printing of an augmentation dot separately from the rest of the note or rest. This is especially useful for notes that overlap in different voices, or for chord sheets that contain lyrics and chords but no melody. If print-object is set to no, this attribute is also interpreted as being set to no if not present.")]
        public bool? PrintDot
        {
            get;
            set;
        }

        [MusicXmlAttribute("print-leger")]
		[ApiDocs("Indicates whether leger lines are printed. Notes without leger lines are used to indicate indeterminate high and low notes. It is yes if not present unless print-object is set to no. This attribute is ignored for rests.")]
        public bool? PrintLeger
        {
            get;
            set;
        }

        [MusicXmlAttribute("print-lyric")]
		[ApiDocs("Controls the printing of a lyric separately from the rest of the note or rest. This is especially useful for notes that overlap in different voices, or for chord sheets that contain lyrics and chords but no melody. If print-object is set to no, this attribute is also interpreted as being set to no if not present.")]
        public bool? PrintLyric
        {
            get;
            set;
        }

        /// <summary>
        /// Null means the attribute was not given, which is different from an explicit true.
        /// PrintDot, PrintLeger and PrintLyric read their own defaults from this value.
        /// </summary>
        [MusicXmlAttribute("print-object")]
		[ApiDocs("Specifies whether or not to print an object. It is yes if not specified.")]
        public bool? PrintObject
        {
            get;
            set;
        }

        [MusicXmlAttribute("print-spacing")]
		[ApiDocs("Controls whether or not spacing is left for an invisible note or object. It is used only if no note, dot, or lyric is being printed. The value is yes (leave spacing) if not specified.")]
        public bool? PrintSpacing
        {
            get;
            set;
        }

        [MusicXmlAttribute("relative-x")]
		[ApiDocs("Changes the horizontal position relative to the default position, either as computed by the individual program, or as overridden by the default-x attribute.  Positive x is right and negative x is left. It should be interpreted in the context of the &lt;offset&gt; element or directive attribute if those are present.")]
        public decimal? RelativeX
        {
            get;
            set;
        }

        [MusicXmlAttribute("relative-y")]
		[ApiDocs("Changes the vertical position relative to the default position, either as computed by the individual program, or as overridden by the default-y attribute. Positive y is up and negative y is down. It should be interpreted in the context of the placement attribute if that is present.")]
        public decimal? RelativeY
        {
            get;
            set;
        }

        /// <summary>
        /// Independent of Attack: setting one never changes the other, and no check ties this to
        /// whether the note starts a tie.
        /// </summary>
        [MusicXmlAttribute("release")]
		[ApiDocs("Alters the stopping time of the note from when it would otherwise occur based on the flow of durations - information that is specific to a performance. It is expressed in terms of divisions, either positive or negative. A &lt;note&gt; that starts a tie should not have a release attribute. The attack and release attributes are independent of each other. The release attribute only changes the stopping time of a note.")]
        public decimal? Release
        {
            get;
            set;
        }

        /// <summary>
        /// Held as raw text, with no parsing into individual repeat times.
        /// </summary>
        [MusicXmlAttribute("time-only")]
		[ApiDocs("Shows which times to play the note during a repeated section.")]
        public string TimeOnly
        {
            get;
            set;
        }

        /// <summary>
        /// Each list property starts as an empty list, so a freshly built note can be appended to
        /// without a null check. The public setter can still replace the list with null. An empty
        /// list means the element does not occur.
        /// </summary>
        [MusicXmlContent("tie")]
        public List<Tie> Ties { get; set; } = new List<Tie>();

        [MusicXmlContent("instrument")]
        public List<Instrument> Instrument { get; set; } = new List<Instrument>();

        [MusicXmlContent("dot")]
        public List<Dot> Dot { get; set; } = new List<Dot>();

        /// <summary>
        /// List order is the only record of sequence among several beams. Reordering entries
        /// changes which beam is first.
        /// </summary>
        [MusicXmlContent("beam")]
        public List<Beam> Beam { get; set; } = new List<Beam>();

        [MusicXmlContent("notations")]
        public List<Notations> Notations { get; set; } = new List<Notations>();

        [MusicXmlContent("lyric")]
        public List<Lyric> Lyric { get; set; } = new List<Lyric>();
    }
}
