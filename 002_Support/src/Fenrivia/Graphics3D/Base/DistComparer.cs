using System.Collections.Generic;

namespace Fenrivia.Graphics3D.Base
{
    /// <summary>
    /// object distance pair comparer
    /// </summary>
    public class DistComparer : IComparer<Dist>
    {
        /// <summary>
        /// When true, Compare negates its result, so larger distances sort first.
        /// </summary>
        internal bool Descending;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="descend">asceding if false, otherwise descending</param>
        public DistComparer(bool descend)
        {
            this.Descending = descend;
        }
        /// <summary>
        /// compare
        /// </summary>
        /// <param name="e1">first element</param>
        /// <param name="e2">second element</param>
        /// <returns></returns>
        public int Compare(Dist e1, Dist e2)
        {
            int result = 0;
            if (e1.Distance > e2.Distance) { result = 1; }
            // Equal distances, and any comparison involving NaN, leave the result at 0.
            if (e1.Distance < e2.Distance) { result = -1; }

            if (this.Descending) result = -result;
            return result;
        }
    }
}
