/*
 * Pairs a distance with an integer index, so entries can be sorted by distance, as DistComparer
 * does.
 */
using System;

namespace Fenrivia.Graphics3D.Base
{
    /// <summary>
    /// object distance pair structure
    /// </summary>
    public struct Dist
    {
        public double Distance;
        public int Index;
        public Dist(double dis, int index)
        {
            this.Distance = dis;
            this.Index = index;
        }
    }
}
