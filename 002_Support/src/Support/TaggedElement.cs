/*
 * Point3D subclass that carries an integer Tag, which starts at 0.
 */
using Fenrivia.Graphics3D;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Entities;
namespace Support
{
  class TaggedElement : Point3D
  {
    int tag;
    public TaggedElement() { }
    public int Tag
    {
      get { return tag; }
      set { tag = value; }
    }
  }
}
