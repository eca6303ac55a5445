/*
 * Pairs a mark frame with a voice number and that voice's notes, storing only the three values its
 * constructor receives.
 */
using System.Collections.Generic;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Engraving.Engravings.Outline
{
    internal class MarkVoiceFrame
    {
        public List<Note> Notes { get; }
        public MarkFrame MarkFrame { get; }
        public ushort Voice { get; }

        public MarkVoiceFrame(MarkFrame markFrame, ushort voice, List<Note> notes)
        {
            MarkFrame = markFrame;
            Voice     = voice;
            Notes     = notes;
        }
    }
}
