/*
 * Pairs a PointEntity3 with a Constraint or Boundary tag. ToString calls Item.ToString(), so Item
 * must not be null.
 */
using System;

namespace Support
{
  class ConstrainedItem
  {
    PointEntity3 element;
    ConstraintType constraintType;
    public enum ConstraintType : int
    {
      Constraint,
      Boundary
    }
    public ConstrainedItem(PointEntity3 item, ConstraintType type)
    {
      element = item;
      constraintType = type;
    }
    public ConstraintType Type
    {
      get { return constraintType; }
      set { constraintType = value; }
    }
    public PointEntity3 Item
    {
      get { return element; }
      set { element = value; }
    }
    public override string ToString()
    {
      string s = Item.ToString();
      s += " is a " + constraintType.ToString();
      return s;
    }
  }
}
