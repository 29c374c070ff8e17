/*
 * Links a start and an end SolidEntity, plus an IsLocked flag that starts false. The constructors
 * either take both ends or derive the end from the start: by moving it along a copy of
 * start.Normal whose Length is set to the given value, or by moving it to a point's U and V.
 */
namespace Support
{
  class SpanConstraint
  {
    private SolidEntity start;
    private SolidEntity end;
    private bool isLocked;
    // Public methods
    public SpanConstraint()
    {
      start = new SolidEntity();
      end = new SolidEntity();
    }
    public SpanConstraint(SolidEntity from, SolidEntity to)
    {
      start = from;
      end = to;
    }
    public SpanConstraint(SolidEntity from, double length)
    {
      start = from;
      // The copy is changed instead of start.Normal, and the end comes from MovedBy on start.
      Coordinate3 c = start.Normal.Copy();
      c.Length = length;
      end = start.MovedBy(c);
    }
    public SpanConstraint(SolidEntity from, PointEntity3 point)
    {
      start = from;
      // Only the point's U and V are passed on.
      end = start.MovedTo(point.U, point.V);
    }
    public SolidEntity Start
    {
      get { return start; }
      set { start = value; }
    }
    public SolidEntity End
    {
      get { return end; }
      set { end = value; }
    }
    public bool IsLocked
    {
      get { return isLocked; }
      set { isLocked = value; }
    }
  }
}
