/*
 * Turns MusicXML notation elements into flags and objects on score notes and marks, and logs
 * anything it cannot map on the ScoreImport as a warning, detail or unsupported entry.
 * AddMarkNotations is the entry point: it flattens the children of the given Notations elements
 * and dispatches each by type, either to the mark or to each target note. Ornaments are built by
 * AddOrnament, which creates an Ornament at the note's beat and runs a chain of With*
 * configurators that OR flags in and clamp numeric values into bytes. Ties depend on an OpenTies
 * object shared across calls: a "start" must be seen before its matching "stop". Many mappings
 * work only because a generated XML class name matches an enum member name, through Enum.TryParse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using IZ.Core.Utils;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Changes;
using Veldetro.Core.Songs.Scores.Notations;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Time;
using Veldetro.Xml.MusicXml.BaseClasses;
using Veldetro.Xml.MusicXml.Generated;
using Note = Veldetro.Core.Songs.Scores.Note;

namespace Veldetro.Xml.MusicXml
{
    public static class MusicXmlAnnotations
    {
        /// <summary>
        /// The lazy prefix skips any non-digit text and captures the first run of digits; there is
        /// no end anchor, so trailing text is ignored. "f3x" captures "3", and "-3" also captures
        /// "3" because the sign is not part of the group.
        /// </summary>
        private static readonly Regex PureNumberRegex = new Regex(@"^.*?([\d]+)");
        /// <summary>
        /// Matches every separate digit run, so "1, 3-5" yields 1, 3 and 5.
        /// </summary>
        private static readonly Regex AnyIntRegex = new Regex(@"([\d]+)");

        /// <summary>
        /// Parses the first number found in val and logs warnings on the import. On a failed parse
        /// it returns false with outVal 0. On success it still warns when the text looks like a
        /// list, but keeps only the first number: "3,4" returns true with 3 plus a "more than one
        /// value" warning.
        /// </summary>
        public static bool TryParseInt(this ScoreImport import, string val, out int outVal)
        {
            var match = PureNumberRegex.Match(val);

            // Uses the captured digits when the match has a capture group; otherwise the raw
            // string is parsed as it stands.
            var pureNumberVal = match.Groups.Count > 1 ? match.Groups[1].Value : val;

            var isNumber = int.TryParse(pureNumberVal, out outVal);

            if (!isNumber)
            {
                import.AddWarning("Value", val + " is not a number (parsed as " + pureNumberVal + ")");
                // A digit run too large for int, such as "99999999999", also ends here, because
                // int.TryParse fails on overflow.
                return isNumber;
            }

            // This list check runs only after a successful parse, so text that is both unparsable
            // and a list gets only the "not a number" warning.
            if (val.Contains("\n") || val.Contains(","))
            {
                import.AddWarning("Value", val + " contains more than one value");
            }

            return isNumber;
        }

        /// <summary>
        /// Collects every digit run in val as an int and drops sign characters and separators. A
        /// run that overflows int is skipped with a warning. The result is empty when val has no
        /// digits, and callers treat that as "no number".
        /// </summary>
        private static List<int> ParseInts(ScoreImport import, string val)
        {
            var matches = AnyIntRegex.Matches(val);

            var numbers = new List<int>();

            foreach (Match match in matches)
            {
                if (int.TryParse(match.Groups[1].Value, out var x))
                {
                    numbers.Add(x);
                }
                else
                {
                    import.AddWarning("Value", match.Groups[1].Value + " was not a number");
                }
            }

            return numbers;
        }

        /// <summary>
        /// Sets the note's fingering from all numbers in the element text, so "1-3" becomes fingers
        /// 1 and 3. This replaces any fingering already on the note rather than merging with it.
        /// The import's FingeringCount grows by the number of fingers, not by one per element.
        /// </summary>
        private static void AddNoteFingering(this Note note, ScoreImport import, Fingering fingering)
        {
            var numbers = ParseInts(import, fingering.Value);

            if (numbers.Any())
            {
                note.Fingering = FingerNumbers.FromInts(numbers.ToArray());
                import.FingeringCount += numbers.Count;
            }
            else
            {
                import.AddWarning("Fingering", fingering.Value + " was not a number");
            }
        }

        /// <summary>
        /// The value is title-cased before a case-sensitive Enum.TryParse, so it only maps when the
        /// title-cased text exactly equals an AccidentalSymbol member name. Enum.TryParse also
        /// accepts numeric strings, which map to that underlying value. Unmatched text leaves the
        /// note's existing accidental unchanged.
        /// </summary>
        public static void AddNoteAccidental(this Note note, ScoreImport import, string accidentalVal)
        {
            if (Enum.TryParse(accidentalVal.ToTitleCase(), out AccidentalSymbol accidental))
            {
                note.Accidental = accidental;
            }
            else
            {
                import.AddWarning("Accidentals", accidentalVal + " is not an accidental");
            }
        }

        /// <summary>
        /// Walks the children of a technical element and ORs one TechnicalSymbol per child into
        /// note.Technical, so repeated calls accumulate flags. Fingering children are routed to
        /// AddNoteFingering and skip the symbol step. Each recognised child type maps to a fixed
        /// symbol; any other type is reported as unsupported and leaves sym at None.
        /// </summary>
        private static void AddTechnical(this Note note, ScoreImport import, Technical technical)
        {
            foreach (var child in technical.Children)
            {
                if (child is Fingering fingering)
                {
                    note.AddNoteFingering(import, fingering);
                    continue;
                }

                var sym = TechnicalSymbol.None;

                if (child is UpBow)
                {
                    sym = TechnicalSymbol.UpBow;
                }
                else if (child is DownBow)
                {
                    sym = TechnicalSymbol.DownBow;
                }
                else if (child is Harmonic harmonic)
                {
                    // A harmonic that has a Natural child counts as natural; a harmonic without
                    // one, including one with no children, is treated as artificial.
                    sym = harmonic.Natural != null ? TechnicalSymbol.Harmonic : TechnicalSymbol.ArtificialHarmonic;
                }
                else if (child is OpenString)
                {
                    sym = TechnicalSymbol.OpenString;
                }
                else if (child is ThumbPosition)
                {
                    sym = TechnicalSymbol.ThumbPosition;
                }
                else if (child is Pluck)
                {
                    sym = TechnicalSymbol.Pluck;
                }
                else if (child is DoubleTongue)
                {
                    sym = TechnicalSymbol.DoubleTongue;
                }
                else if (child is TripleTongue)
                {
                    sym = TechnicalSymbol.TripleTongue;
                }
                else if (child is Stopped)
                {
                    sym = TechnicalSymbol.Stopped;
                }
                else if (child is SnapPizzicato)
                {
                    sym = TechnicalSymbol.SnapPizzicato;
                }
                else if (child is Fret)
                {
                    sym = TechnicalSymbol.Fret;
                }
                else if (child is Generated.String)
                {
                    sym = TechnicalSymbol.String;
                }
                else if (child is HammerOn)
                {
                    sym = TechnicalSymbol.HammerOn;
                }
                else if (child is PullOff)
                {
                    sym = TechnicalSymbol.PullOff;
                }
                else if (child is Bend)
                {
                    sym = TechnicalSymbol.Bend;
                }
                else if (child is Tap)
                {
                    sym = TechnicalSymbol.Tap;
                }
                else if (child is Heel)
                {
                    sym = TechnicalSymbol.Heel;
                }
                else if (child is Toe)
                {
                    sym = TechnicalSymbol.Toe;
                }
                else if (child is Fingernails)
                {
                    sym = TechnicalSymbol.Fingernails;
                }
                else if (child is Hole)
                {
                    sym = TechnicalSymbol.Hole;
                }
                else if (child is Arrow)
                {
                    sym = TechnicalSymbol.Arrow;
                }
                else if (child is Handbell)
                {
                    sym = TechnicalSymbol.HandBell;
                }
                else if (child is BrassBend)
                {
                    sym = TechnicalSymbol.BrassBend;
                }
                else if (child is Flip)
                {
                    sym = TechnicalSymbol.Flip;
                }
                else if (child is Smear)
                {
                    sym = TechnicalSymbol.Smear;
                }
                else if (child is Open)
                {
                    sym = TechnicalSymbol.Open;
                }
                else if (child is HalfMuted)
                {
                    sym = TechnicalSymbol.HalfMuted;
                }
                else if (child is HarmonMute)
                {
                    sym = TechnicalSymbol.HarmonMute;
                }
                else if (child is Golpe)
                {
                    sym = TechnicalSymbol.Golpe;
                }
                else
                {
                    import.AddUnsupported("Technical." + child.GetType().Name);
                }

                // Runs for unrecognised children too, where sym is still None.
                note.Technical |= sym;

                // Heel and Toe are stored on the note and also reported as unsupported, so the
                // import log lists them even though the flag is kept.
                if(sym == TechnicalSymbol.Heel || sym == TechnicalSymbol.Toe)
                {
                    import.AddUnsupported("Technical." + child.GetType().Name);
                }

            }
        }

        /// <summary>
        /// Applies the same technical element to every note of the mark, one AddTechnical call per
        /// note.
        /// </summary>
        private static void AddTechnical(this Mark mark, ScoreImport import, Technical technical)
        {
            foreach (var note in mark.Notes)
            {
                AddTechnical(note, import, technical);
            }
        }

        /// <summary>
        /// ORs the parsed dynamics into the mark's existing flags. Passing no callback makes
        /// ToDynamicsFlags report unmapped entries to the import.
        /// </summary>
        internal static void AddDynamics(this Mark annotated, ScoreImport import, Dynamics dynamics)
        {
            annotated.Dynamics |= dynamics.ToDynamicsFlags(import, null);
        }

        /// <summary>
        /// Builds a DynamicSymbol set from the children of a dynamics element. Free-text
        /// OtherDynamics entries are matched case-insensitively against "marcato" and "sff". Every
        /// other child maps only when its generated class name exactly equals a DynamicSymbol
        /// member name. Unmapped items go to onUnsupported when given; otherwise they are logged on
        /// the import. With a callback, import is never read.
        /// </summary>
        public static DynamicSymbol ToDynamicsFlags(this Dynamics dy, ScoreImport import, Action<string> onUnsupported)
        {
            var dynamics = DynamicSymbol.None;

            foreach (var child in dy.Children)
            {
                if (child is OtherDynamics otherDynamics)
                {
                    // Lowercasing makes "SFF" and "sff" map the same way.
                    var val = otherDynamics.Value.ToLowerInvariant();

                    if (val == "marcato")
                    {
                        dynamics |= DynamicSymbol.Marcato;
                    }
                    else if (val == "sff")
                    {
                        // The text "sff" is stored under the Sffz member.
                        dynamics |= DynamicSymbol.Sffz;
                    }
                    else if (onUnsupported != null)
                    {
                        onUnsupported(val);
                    }
                    else
                    {
                        import.AddUnsupported("Dynamics.Other");
                    }
                }
                else if (Enum.TryParse(child.GetType().Name, out DynamicSymbol dynamicsFlag))
                {
                    dynamics |= dynamicsFlag;
                }
                else if (onUnsupported != null)
                {
                    onUnsupported(child.GetType().Name);
                }
                else
                {
                    import.AddUnsupported("Dynamics." + child.GetType().Name);
                }
            }

            return dynamics;
        }

        /// <summary>
        /// ORs articulation symbols into the note. A strong accent's type compares
        /// case-insensitively with "down"; any other value, including a missing type, gives the Up
        /// variant. Other children map only when the class name equals an ArticulationSymbol member
        /// name, and the rest are reported as unsupported.
        /// </summary>
        private static void AddArticulation(this Note annotated, ScoreImport import, Articulations a)
        {
            foreach (var child in a.Children)
            {
                if (child is StrongAccent strongAccent)
                {
                    if (strongAccent.Type?.ToLower() == "down")
                    {
                        annotated.Articulation |= ArticulationSymbol.StrongAccentDown;
                    }
                    else
                    {
                        annotated.Articulation |= ArticulationSymbol.StrongAccentUp;
                    }
                }
                else if (Enum.TryParse(child.GetType().Name, out ArticulationSymbol articulationSymbol))
                {
                    annotated.Articulation |= articulationSymbol;
                }
                else
                {
                    import.AddUnsupported("Articulation." + child.GetType().Name);
                }
            }
        }

        /// <summary>
        /// Pairs tie starts and stops through the shared OpenTies. A "start" flags the note and
        /// registers it as open. A "stop" asks OpenTies for the matching open note; when one is
        /// found, it flags the stop and hands the pair to converter.ApplyTie. A stop with no open
        /// match is silently ignored. Any other type is logged as unsupported.
        /// </summary>
        internal static void AddTie(
            this Note n, OpenTies ties,
            MusicXmlPartConverter converter,
            string tieType,
            string placement = null, string orientation = null
        )
        {
            // Import log shared by the whole score conversion, reached through the part converter.
            var import = converter.ScoreConverter.Imported;

            if (tieType == "start")
            {
                n.Flags |= NoteFlag.TieStart;

                ties.Open(n);
            }
            else if (tieType == "stop")
            {
                var tieStart = ties.Close(n);
                if (tieStart != null)
                {
                    // Guarantees that ApplyTie receives the earlier-beat note first. After the
                    // swap, the TieStop flag below is set on the note with the later beat.
                    if (tieStart.BeatNumber > n.BeatNumber)
                    {
                        import.AddDetails("Tie", "Tie order was reversed");
                        (tieStart, n) = (n, tieStart);
                    }

                    n.Flags |= NoteFlag.TieStop;

                    converter.ApplyTie(
                        tieStart, n,
                        placement, orientation
                    );
                }
            }
            else
            {
                import.AddUnsupported("Tie." + tieType);
            }
        }

        /// <summary>
        /// Creates an ornament at the note's context and beat with the given type, then lets config
        /// fill in its details. The ornament list is copied, extended and assigned back, so
        /// additions keep their order and the note's list is replaced rather than mutated in place.
        /// The returned ornament is the one config produced, which is also the one stored.
        /// </summary>
        private static Ornament AddOrnament(this Note note, OrnamentType type, Func<Ornament, Ornament> config)
        {
            var ornament = config(new Ornament
            {
                Context = note.Context,
                BeatNumber = note.BeatNumber,
                Type = type
            });

            var ornaments = note.Ornaments.ToList();
            ornaments.Add(ornament);
            note.Ornaments = ornaments;

            return ornament;
        }

        /// <summary>
        /// Parses value as a member name of TE, case-insensitively, after title-casing it. Null
        /// input returns default quietly; unknown text is logged as unsupported and also returns
        /// default. default(TE) is the zero value, so OR-ing the result into a flags field leaves
        /// the field unchanged on null or unknown input.
        /// </summary>
        public static TE ParseEnum<TE>(this ScoreImport import, string value = null) where TE : struct, Enum
        {
            if (value == null)
            {
                return default;
            }

            value = value.ToTitleCase();

            if (Enum.TryParse<TE>(value, true, out var val))
            {
                return val;
            }

            import.AddUnsupported($"{typeof(TE).Name}.{value} does not exist");

            return default;
        }

        /// <summary>
        /// Reads the placement text as an OrnamentFlag name; a missing placement contributes
        /// nothing.
        /// </summary>
        private static OrnamentFlag ToOrnamentFlags(this IOrnamentXml xml, ScoreImport import)
        {
            return import.ParseEnum<OrnamentFlag>(xml.Placement);
        }

        /// <summary>
        /// Base configurator shared by every ornament kind: adds only the placement flag.
        /// </summary>
        private static Ornament WithOrnament(this Ornament ornament, MusicXmlPartConverter converter,
            IOrnamentXml xml)
        {
            ornament.Flags |= xml.ToOrnamentFlags(converter.ScoreConverter.Imported);
            return ornament;
        }

        /// <summary>
        /// Clamps value into 0..255 and warns on each adjustment, then converts it to a byte. The
        /// cast truncates any fraction, which is reported but not rounded: -2 gives 0, 300 gives
        /// 255, 3.7 gives 3 with a "has a remainder" warning. Clamping runs first, so the cast
        /// cannot overflow and clamped values never trigger the remainder warning.
        /// </summary>
        private static byte ConvertByte(this ScoreImport import, decimal value, string reason)
        {
            if (value < 0)
            {
                import.AddWarning(reason, $"{value} is less than zero");
                value = 0;
            }

            if (value > 255)
            {
                import.AddWarning(reason, $"{value} is greater than a byte");
                value = 255;
            }

            if (value % 1 != 0)
            {
                import.AddWarning(reason, $"{value} has a remainder");
            }

            return (byte) value;
        }

        /// <summary>
        /// The warning reason carries the ornament type, for example "Tremolo.Value1", so log
        /// entries show which ornament the value came from.
        /// </summary>
        private static Ornament WithValue1(this Ornament ornament, ScoreImport import,
            decimal v1)
        {
            ornament.Value1 = import.ConvertByte(v1, $"{ornament.Type}.Value1");

            return ornament;
        }


        private static Ornament WithValue2(this Ornament ornament, ScoreImport import, decimal v2)
        {
            ornament.Value2 = import.ConvertByte(v2, $"{ornament.Type}.Value2");
            return ornament;
        }

        /// <summary>
        /// Fills an ornament from the extended attribute set shared by trills, turns, shakes, wavy
        /// lines and mordents. Beat lengths are converted with the tempo in force at the ornament's
        /// beat. The second-beat and last-beat values go into Value1 and Value2 through byte
        /// clamping. Start-note and trill-step texts are parsed as OrnamentFlag names into the same
        /// flag field.
        /// </summary>
        private static Ornament WithOrnamentExtended(this Ornament ornament, MusicXmlPartConverter converter,
            IOrnamentExtendedXml xml)
        {
            var import = converter.ScoreConverter.Imported;

            var tempo = converter.ScorePart.GetTempoAtBeatNumber(ornament.BeatNumber);

            ornament.Flags |= xml.ToOrnamentFlags(import);

            if (xml.Beats != null)
            {
                // Beats are scaled by the tempo's Divisions and Qpb, and the cast to long
                // truncates the result. For example, Beats 2 with Divisions 480 and Qpb 1 gives
                // 960.
                ornament.BeatDuration = (long)(xml.Beats.Value * tempo.Divisions * tempo.Qpb);
            }

            if (xml.Accelerate == true)
            {
                ornament.Flags |= OrnamentFlag.Accelerate;
            }

            if (xml.SecondBeat != null)
            {
                ornament.WithValue1(import, xml.SecondBeat.Value);
            }

            if (xml.LastBeat != null)
            {
                ornament.WithValue2(import, xml.LastBeat.Value);
            }

            if (xml.StartNote != null)
            {
                ornament.Flags |= import.ParseEnum<OrnamentFlag>(xml.StartNote);
            }

            if (xml.TrillStep != null)
            {
                ornament.Flags |= import.ParseEnum<OrnamentFlag>(xml.TrillStep);
            }

            // Two-note-turn values are remapped to the Whole2, Half2 and None2 members, which
            // keeps them distinct from the Whole and Half flags that the trill-step text can set.
            // ParseEnum returns default on unknown text, so if OrnamentFlag.None is the zero
            // member, an unrecognised value also ends up as None2.
            if (xml.TwoNoteTurn != null)
            {
                var flag = import.ParseEnum<OrnamentFlag>(xml.TwoNoteTurn);

                if (flag == OrnamentFlag.Whole)
                {
                    ornament.Flags |= OrnamentFlag.Whole2;
                }

                if (flag == OrnamentFlag.Half)
                {
                    ornament.Flags |= OrnamentFlag.Half2;
                }

                if (flag == OrnamentFlag.None)
                {
                    ornament.Flags |= OrnamentFlag.None2;
                }
            }

            return ornament;
        }

        /// <summary>
        /// Extended ornament settings plus the slash flag, shared by all four turn variants.
        /// </summary>
        private static Ornament WithTurn(this Ornament ornament, MusicXmlPartConverter converter,
            ITurnXml xml)
        {
            ornament.WithOrnamentExtended(converter, xml);

            if (xml.Slash == true)
            {
                ornament.Flags |= OrnamentFlag.Slash;
            }

            return ornament;
        }

        /// <summary>
        /// Adds placement, ORs the tremolo's type text in as an OrnamentFlag name, and stores the
        /// element's numeric value in Value1, clamped to a byte.
        /// </summary>
        private static Ornament WithTremolo(this Ornament ornament, MusicXmlPartConverter converter,
            Tremolo xml)
        {
            ornament.WithOrnament(converter, xml);

            ornament.Flags |=
                converter.ScoreConverter.Imported.ParseEnum<OrnamentFlag>(xml.Type);

            ornament.WithValue1(converter.ScoreConverter.Imported, xml.Value);

            return ornament;
        }

        /// <summary>
        /// Extended ornament settings plus the wavy line's type text, parsed as an OrnamentFlag
        /// name.
        /// </summary>
        private static Ornament WithWavyLine(this Ornament ornament, MusicXmlPartConverter converter,
            WavyLine xml)
        {
            ornament.WithOrnamentExtended(converter, xml);

            ornament.Flags |= converter.ScoreConverter.Imported.ParseEnum<OrnamentFlag>(xml.Type);

            return ornament;
        }

        /// <summary>
        /// Approach and departure are compared case-insensitively with "above" and "below"; any
        /// other text adds no flag.
        /// </summary>
        private static Ornament WithMordent(this Ornament ornament, MusicXmlPartConverter converter,
            IMordentXml xml)
        {
            ornament.WithOrnamentExtended(converter, xml);

            var approach = xml.Approach?.ToLowerInvariant();
            if (approach == "above")
            {
                ornament.Flags |= OrnamentFlag.ApproachAbove;
            }

            if (approach == "below")
            {
                ornament.Flags |= OrnamentFlag.ApproachBelow;
            }

            var departure = xml.Departure?.ToLowerInvariant();

            if (departure == "above")
            {
                ornament.Flags |= OrnamentFlag.DepartAbove;
            }

            if (departure == "below")
            {
                ornament.Flags |= OrnamentFlag.DepartBelow;
            }

            if (xml.Long == true)
            {
                ornament.Flags |= OrnamentFlag.Long;
            }

            return ornament;
        }

        /// <summary>
        /// Placement plus the bracket and parentheses flags of an accidental mark.
        /// </summary>
        private static Ornament WithAccidentalMark(this Ornament ornament, MusicXmlPartConverter converter,
            AccidentalMark xml)
        {
            ornament.WithOrnament(converter, xml);

            if (xml.Bracket == true)
            {
                ornament.Flags |= OrnamentFlag.Bracket;
            }

            if (xml.Parentheses == true)
            {
                ornament.Flags |= OrnamentFlag.Parentheses;
            }

            return ornament;
        }

        /// <summary>
        /// Adds one Ornament per non-null ornament element in a fixed order: trill, turns, vertical
        /// turns, shake, wavy line, mordents, then tremolo. Each kind is paired with its
        /// configurator. Other-ornament elements are only logged, and each non-null accidental mark
        /// is logged as unsupported without becoming an ornament.
        /// </summary>
        internal static void AddOrnaments(this Note n, MusicXmlPartConverter c, Ornaments o)
        {
            var import = c.ScoreConverter.Imported;

            if (o.TrillMark != null)
            {
                n.AddOrnament(OrnamentType.TrillMark, or => or.WithOrnamentExtended(c, o.TrillMark));
            }

            if (o.Turn != null)
            {
                n.AddOrnament(OrnamentType.Turn, or => or.WithTurn(c, o.Turn));
            }

            if (o.DelayedTurn != null)
            {
                n.AddOrnament(OrnamentType.DelayedTurn, or => or.WithTurn(c, o.DelayedTurn));
            }

            if (o.InvertedTurn != null)
            {
                n.AddOrnament(OrnamentType.InvertedTurn, or => or.WithTurn(c, o.InvertedTurn));
            }

            if (o.DelayedInvertedTurn != null)
            {
                n.AddOrnament(OrnamentType.DelayedInvertedTurn,
                    or => or.WithTurn(c, o.DelayedInvertedTurn));
            }

            if (o.VerticalTurn != null)
            {
                n.AddOrnament(OrnamentType.VerticalTurn, or => or.WithOrnamentExtended(c, o.VerticalTurn));
            }

            if (o.InvertedVerticalTurn != null)
            {
                n.AddOrnament(OrnamentType.InvertedVerticalTurn,
                    or => or.WithOrnamentExtended(c, o.InvertedVerticalTurn));
            }

            if (o.Shake != null)
            {
                n.AddOrnament(OrnamentType.Shake, or => or.WithOrnamentExtended(c, o.Shake));
            }

            if (o.WavyLine != null)
            {
                n.AddOrnament(OrnamentType.WavyLine, or => or.WithWavyLine(c, o.WavyLine));
            }

            if (o.Mordent != null)
            {
                n.AddOrnament(OrnamentType.Mordent, or => or.WithMordent(c, o.Mordent));
            }

            if (o.InvertedMordent != null)
            {
                n.AddOrnament(OrnamentType.InvertedMordent,
                    or => or.WithMordent(c, o.InvertedMordent));
            }

            if (o.Tremolo != null)
            {
                n.AddOrnament(OrnamentType.Tremolo, or => or.WithTremolo(c, o.Tremolo));
            }

            if (o.OtherOrnament != null)
            {
                import.AddUnsupported("Ornaments.OtherOrnament");
            }

            foreach (var accidentalMark in o.AccidentalMark)
            {
                if (accidentalMark != null)
                {
                    import.AddUnsupported("Ornaments.AccidentalMark");
                }
            }
        }

        /// <summary>
        /// Any exception from BeatFragments.FromString, including on null or unknown text, is
        /// caught and logged, and the method falls back to a quarter.
        /// </summary>
        public static BeatFragment GetBeatFragment(this ScoreImport import, string val)
        {
            try
            {
                return BeatFragments.FromString(val);
            }
            catch (Exception)
            {
                import.AddWarning("Beat", "Unknown beat duration " + val);
                return BeatFragment.Quarter;
            }
        }

        /// <summary>
        /// Builds the length of a tuplet's actual or normal part from its type, dot count and
        /// number. It returns null when there is no tuplet element, or when the type is missing,
        /// which is also logged. A missing tuplet number becomes 0. For example, a type with one
        /// dot and number 3 gives NoteLength(fragment, 1, 3).
        /// </summary>
        public static NoteLength GetTupletNormalActualBeats(this ScoreImport import,
            ITupletActualNormalXml tuplet)
        {
            if (tuplet == null)
            {
                return null;
            }

            if (tuplet.TupletType == null)
            {
                import.AddUnsupported("Tuplet.Type.null");
                return null;
            }

            return new NoteLength(
                import.GetBeatFragment(tuplet.TupletType.Value),
                (byte) tuplet.TupletDot.Count,
                (ushort) (tuplet.TupletNumber?.Value ?? 0));
        }

        /// <summary>
        /// Applies every child of the given Notations elements, in document order. When note is
        /// given, only that note is targeted; otherwise all notes of the mark are. Dynamics,
        /// fermatas and arpeggio markings go on the mark itself, while slurs, glissandi and slides
        /// pass the whole target set to ApplySlip at once. Unknown children produce a warning
        /// rather than an error.
        /// </summary>
        internal static void AddMarkNotations(this Mark mark, OpenTies ties, MusicXmlPartConverter converter,
            Note note, params Notations[] notations)
        {
            // Flattening lets several Notations elements on one note be handled as a single list;
            // an empty params array does nothing.
            var annotations = notations.SelectMany(n => n.Children).ToList();
            var notes = note == null ? mark.Notes : new List<Note> { note };

            var import = converter.ScoreConverter.Imported;

            foreach (var annotation in annotations)
            {
                switch (annotation)
                {
                    case Technical technical:
                        foreach (var n in notes)
                        {
                            n.AddTechnical(import, technical);
                        }

                        break;
                    // An accidental mark inside notations sets the note's own accidental, unlike
                    // accidental marks inside ornaments, which are only logged.
                    case AccidentalMark accidental:
                        foreach (var n in notes)
                        {
                            n.AddNoteAccidental(import, accidental.Value);
                        }

                        break;
                    case Dynamics dynamics:
                        mark.AddDynamics(import, dynamics);

                        break;
                    case Articulations articulations:
                        foreach (var n in notes)
                        {
                            n.AddArticulation(import, articulations);
                        }

                        break;
                    case Slur slur:
                        converter.ApplySlip(slur, notes.ToArray());
                        break;
                    case Glissando gl:
                        converter.ApplySlip(gl, notes.ToArray());
                        break;
                    case Slide sl:
                        converter.ApplySlip(sl, notes.ToArray());
                        break;
                    case Tied tied:
                        // Each target note is tied separately through the shared OpenTies, so a
                        // chord stop closes each pitch's own open start.
                        foreach (var n in notes)
                        {
                            n.AddTie(ties, converter, tied.Type, tied.Placement, tied.Orientation);
                        }

                        break;
                    case Tuplet tuplet:
                        foreach (var n in notes)
                        {
                            converter.ApplyTuplet(tuplet, n);
                        }

                        break;
                    case Fermata fermata:
                        // Only a type of "inverted", case-insensitive, gives the inverted fermata;
                        // a missing or different type gives a normal one.
                        if (fermata.Type?.ToLowerInvariant() == "inverted")
                        {
                            mark.Flags |= MarkFlag.FermataInverted;
                        }
                        else
                        {
                            mark.Flags |= MarkFlag.Fermata;
                        }

                        break;
                    case Arpeggiate _:
                        mark.Flags |= MarkFlag.Arpeggiate;
                        break;
                    case NonArpeggiate _:
                        // The flag is stored on the mark and also reported as unsupported in the
                        // import log.
                        mark.Flags |= MarkFlag.NonArpeggiate;
                        import.AddUnsupported("Notation.NonArpeggiate");
                        break;
                    case Ornaments o:
                        foreach (var n in notes)
                        {
                            n.AddOrnaments(converter, o);
                        }

                        break;
                    default:
                        import.AddWarning("NOTATION", annotation.GetType().Name + " is not a known notation");
                        break;
                }
            }
        }
    }
}
