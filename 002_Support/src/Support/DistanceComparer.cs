/*
 * Orders entities by DistanceToScreen, smallest first, or largest first when Descending is set;
 * equal distances compare as 0.
 */
using System.Collections.Generic;

using Fenrivia.Graphics3D.Interfaces;

namespace Support
{
  internal class DistanceComparer : IComparer<IEntity>
  {
    internal bool Descending = false;

    public DistanceComparer(bool reverse)
    {
      Descending = reverse;
    }

    public int Compare(IEntity e1, IEntity e2)
    {
      int iResult = 0;

      if(e1.DistanceToScreen > e2.DistanceToScreen) iResult = 1;
      if(e1.DistanceToScreen < e2.DistanceToScreen) iResult = -1;

      if(Descending) iResult = - iResult;

      return iResult;
    }
  };
}
