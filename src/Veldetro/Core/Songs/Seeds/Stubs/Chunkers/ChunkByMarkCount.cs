/*
 * Groups marks into chunks whose sizes cycle through a fixed list of counts, taking the leading
 * marks of each of the four mark arrays for each chunk.
 */
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Signatures;

namespace Veldetro.Core.Songs.Seeds.Stubs.Chunkers
{
    public class ChunkByMarkCount : Chunker
    {
        readonly int[] _groupSizes;

        public ChunkByMarkCount(KeySignature key, params int[] groupSizes) : base(key)
        {
            _groupSizes = groupSizes.ToArray();
        }

        protected override ChunkStub CreateGroup(MarkStub[] pri, MarkStub[] sec, MarkStub[] priRev, MarkStub[] secRev, ChunkStub orig, List<ChunkStub> created, int i)
        {
            // The size is picked by how many chunks exist so far: with sizes 3 and 2 the chunks
            // get 3, 2, 3, 2 marks. Arrays shorter than the size just yield fewer marks.
            var size = _groupSizes[created.Count % _groupSizes.Length];

            return new ChunkStub(pri.Take(size).ToArray(), sec.Take(size).ToArray(), priRev.Take(size).ToArray(), secRev.Take(size).ToArray());
        }
    }
}
