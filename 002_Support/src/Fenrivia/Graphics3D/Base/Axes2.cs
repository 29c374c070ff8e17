/*
 * Represents a 2D coordinate frame as an origin plus X and Y axis vectors in global coordinates.
 * ToLocal and ToGlobal convert points between the frame and global space using those three fields.
 * The constructors, SetOrientation, Make and MakeX only differ in how they fill those fields. A
 * static ScaleFactor is shared by every instance and goes through Save and Restore with the
 * per-frame vectors.
 */
using System;

namespace Fenrivia.Graphics3D.Base
{
  public class Axes2
  {
    // Axes2 origin (local origin in global coordinates)
    internal Vector2 OriginVector = new Vector2(0.0, 0.0);
    // Axes2 E1 direction (local X axe in global coordinates)
    internal Vector2 AxisXVector = new Vector2(1, 0);
    // Axes2 E2 direction (local Y axe in global coordinates)
    internal Vector2 AxisYVector = new Vector2(0, 1);

    public Axes2()
    {
      OriginVector = new Vector2(0.0, 0.0);
      AxisXVector = new Vector2(1, 0);
      AxisYVector = new Vector2(0, 1);
    }

    public Axes2(double dip)
    {
      // Each constructor first resets all three fields to the identity frame, then applies its own
      // orientation or axes, then sets the origin.
      OriginVector = new Vector2(0.0, 0.0);
      AxisXVector = new Vector2(1, 0);
      AxisYVector = new Vector2(0, 1);
      SetOrientation(dip);
      Origin = Vector2.Zero;
    }

    // With origin o
    public Axes2(double dip, Vector2 ori)
    {
      OriginVector = new Vector2(0.0, 0.0);
      AxisXVector = new Vector2(1, 0);
      AxisYVector = new Vector2(0, 1);
      SetOrientation(dip);
      Origin = ori;
    }
    // With axes vx and vy, origin at zero
    public Axes2(Vector2 vx, Vector2 vy)
    {
      OriginVector = new Vector2(0.0, 0.0);
      AxisXVector = new Vector2(1, 0);
      AxisYVector = new Vector2(0, 1);
      // Here the axes are stored as given and are not made unit length, unlike the three-argument
      // constructor; MakeX builds its result through this overload.
      AxisXVector = vx;
      AxisYVector = vy;
      Origin = Vector2.Zero;      
    }
    // With origin o and axes vx and vy
    public Axes2(Vector2 vx, Vector2 vy, Vector2 ori)
    {
      OriginVector = new Vector2(0.0, 0.0);
      AxisXVector = new Vector2(1, 0);
      AxisYVector = new Vector2(0, 1);
      AxisXVector = vx.Unit();
      AxisYVector = vy.Unit();
      Origin = ori;
    }

    // Default values
    internal static double ScaleFactor = (1.0E-6);

    public void SetOrientation(double dip)
    {
      Orientation2 orientation = new Orientation2(dip);
      SetOrientation(orientation);
    }

    /// <summary>
    /// AxisX is AxisY turned a quarter turn clockwise: a normal of (0,1) gives AxisX (1,0), and
    /// (1,0) gives (0,-1).
    /// </summary>
    public void SetOrientation(Orientation2 o)
    {
      AxisYVector = o.Normal;
      AxisXVector = new Vector2(AxisYVector.Y, -AxisYVector.X);
    }
    public Vector2 ToLocal(Vector2 v)
    {
      // The offset from the origin is combined with each axis through the | operator, giving one
      // local coordinate per axis.
      Vector2 v2 = v - OriginVector;
      Vector2 local = new Vector2((AxisXVector | v2), (AxisYVector | v2));
      return local;
    }
    public Vector2 ToGlobal(Vector2 v)
    {
      // Computes origin + v.X*AxisX + v.Y*AxisY. For example, origin (1,2) with AxisX (0,1), AxisY
      // (-1,0) and v (3,4) gives (1-4, 2+3) = (-3,5).
      Vector2 global = new Vector2(OriginVector.X + AxisXVector.X * v.X + AxisYVector.X * v.Y, OriginVector.Y + AxisXVector.Y * v.X + AxisYVector.Y * v.Y);
      return global;
    }
    public Vector2 GetDirection(UInt32 dof)
    {
      // Index 0 selects AxisX, 1 selects AxisY, and any other value returns the zero vector rather
      // than throwing.
      if (dof == 0) return AxisX;
      if (dof == 1) return AxisY;
      return Vector2.Zero;
    }
    public static Axes2 Make(Vector2 y)
    {
      // y goes through a dip and an Orientation2, so AxisY is that orientation's Normal and AxisX
      // follows from it as in SetOrientation.
      double dip = Orientation2.GetDipFromNorm(y);
      Axes2 axes = new Axes2(dip, new Vector2(0, 0));
      return axes;
    }   
    public static Axes2 MakeX(Vector2 x)
    {
      Axes2 axes = Make(x);
      // If Make gives AxisY = (a,b), the result has X = (a,b) and Y = (-b,a), with a zero origin.
      return new Axes2(axes.AxisY, axes.AxisX * (-1.0));   // Axe 2 becomes Axe1   // Axe1 becomes -Axe 2
    }              

    // Setters
    public Vector2 Origin
    {
      set { OriginVector = value; }
      get { return this.OriginVector; }
    }

    public Vector2 AxisX
    {
      set { AxisXVector = value; }
      get { return this.AxisXVector; }
    }

    public Vector2 AxisY
    {
      set { AxisYVector = value; }
      get { return this.AxisYVector; }
    }

    internal void SetScale(double scale)
    {
      ScaleFactor = scale;
    }

    public void Save(System.IO.BinaryWriter bw)
    {
      // Restore reads in this same order (origin, X, Y, scale), so both methods must change
      // together.
      OriginVector.Save(bw);
      AxisXVector.Save(bw);
      AxisYVector.Save(bw);
      bw.Write(ScaleFactor);
    }

    public void Restore(System.IO.BinaryReader br)
    {
      OriginVector.Restore(br);
      AxisXVector.Restore(br);
      AxisYVector.Restore(br);
      ScaleFactor = br.ReadDouble();
    }
    public Axes2 Clone()
    {
      // ScaleFactor is static, so the clone shares it rather than copying it.
      Axes2 clone = new Axes2();
      clone.AxisXVector = AxisXVector;
      clone.AxisYVector = AxisYVector;
      clone.OriginVector = OriginVector;
      return clone;
    }
    public static bool operator ==(Axes2 o1, Axes2 o2)
    {
      // The ReferenceEquals checks stop null operands from reaching the field comparisons.
      if (ReferenceEquals(o1, o2))
      {
        return true;
      }
      if (ReferenceEquals(o1, null) || ReferenceEquals(o2, null))
      {
        return false;
      }
      if (((o1.OriginVector == o2.OriginVector) && (o1.AxisXVector == o2.AxisXVector)) && (o1.AxisYVector == o2.AxisYVector))
      {
        return true;
      }
      return false;
    }

    public static bool operator !=(Axes2 o1, Axes2 o2)
    {
      return (!(o1 == o2));
    }

    public override bool Equals(object obj)
    {
      Axes2 temp = obj as Axes2;
      // The overloaded != runs here and ends at ReferenceEquals, so it does not recurse back into
      // Equals.
      if (temp != null)
      {
        bool b = ((((OriginVector == temp.OriginVector) && (AxisXVector == temp.AxisXVector)) && (AxisYVector == temp.AxisYVector)));
        return b;
      }
      return false;
    }

    public override int GetHashCode()
    {
      // XOR of the three vector hashes, so frames that differ only by swapped axes get the same
      // hash.
      return OriginVector.GetHashCode() ^ AxisXVector.GetHashCode() ^ AxisYVector.GetHashCode();
    }
  }
}
