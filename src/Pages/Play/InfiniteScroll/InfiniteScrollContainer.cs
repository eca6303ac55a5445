/*
 * Holds the pooled MusicRenderer prefab. InfiniteScrollViz spawns root containers on this
 * component and frees its pools.
 */
using Lib;
using Lib.Behaviours;
using Lib.Utils;
using Pages.Play.Engraving;

namespace Pages.Play.InfiniteScroll
{
    //=====[ InfiniteScrollContainer ]=====\\

    #region Class

    public class InfiniteScrollContainer : TuneBehaviour
    {
        #region Fields

        [PooledPrefab]
        public MusicRenderer containerPrefab;

        #endregion
    }

    #endregion
}
