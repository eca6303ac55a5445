using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Skills.Chords;
using Veldetro.Core.Skills.Scales;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Songs.Seeds.Stubs.Chunkers
{
    /// <summary>
    /// Cuts a chunk stub into smaller ones. Each group is made from the marks not yet taken, the
    /// reversed marks cut at the same steps; a group with no chord of its own takes the chunk's,
    /// else the key's tonic triad.
    /// </summary>
    public abstract class Chunker
    {
        protected KeySignature Key { get; }

        protected Chunker(KeySignature key)
        {
            Key = key;
        }

        /// <summary>i is the index of the group's first mark in the original chunk.</summary>
        protected abstract ChunkStub CreateGroup(MarkStub[] pri, MarkStub[] sec, MarkStub[] priRev, MarkStub[] secRev, ChunkStub orig, List<ChunkStub> created, int i);

        public ChunkStub[] CreateGroups(ChunkStub orig)
        {
            var created = new List<ChunkStub>();
            for (var i = 0; i < orig.Size;)
            {
                var group = CreateGroup(orig.PrimaryNotes[i..], orig.SecondaryNotes[i..], orig.PrimaryNotesRev[i..], orig.SecondaryNotesRev[i..], orig, created, i);
                if (group.Size == 0) throw new ArgumentException($"{GetType().Name} made an empty group at mark {i} of {orig}");
                group.Chord ??= orig.Chord ?? new KeyedChord(Key.NoteName, ScaleDegree.Mediant | ScaleDegree.Dominant, Key);
                group.Bass ??= orig.Bass;
                created.Add(group);
                i += group.Size;
            }
            return created.ToArray();
        }
    }
}
