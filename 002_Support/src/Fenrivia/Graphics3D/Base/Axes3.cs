using System;

namespace Fenrivia.Graphics3D.Base
{
  /// <summary>
  /// A 3D frame of three axis vectors, the 3D sibling of <see cref="Axes2"/>.
  /// </summary>
  /// <remarks>
  /// The vectors are kept exactly as given, not normalised, because SymmetricTensorInfo also uses
  /// an Axes3 to hold packed tensor data.
  /// </remarks>
  public class Axes3
  {
    /// <summary>
    /// The first (X) axis.
    /// </summary>
    public Vector3 e1;
    /// <summary>
    /// The second (Y) axis.
    /// </summary>
    public Vector3 e2;
    /// <summary>
    /// The third (Z) axis.
    /// </summary>
    public Vector3 e3;

    /// <summary>
    /// Tolerance for comparing angles derived from the axes.
    /// </summary>
    internal static readonly double epsilon = 1.0E-6;

    /// <summary>
    /// The global axes: X, Y and Z.
    /// </summary>
    public Axes3()
    {
      e1 = new Vector3(1, 0, 0);
      e2 = new Vector3(0, 1, 0);
      e3 = new Vector3(0, 0, 1);
    }

    /// <summary>
    /// Axes from three vectors, kept as given.
    /// </summary>
    public Axes3(Vector3 v1, Vector3 v2, Vector3 v3)
    {
      e1 = v1;
      e2 = v2;
      e3 = v3;
    }

    /// <summary>
    /// The pitch of e1 in the plane normal to e3, in degrees from -180 to 180: the angle from the
    /// horizontal line of that plane (Z × e3) to e1, positive counter-clockwise about e3. When e3
    /// is vertical the plane has no horizontal line and the X axis is used instead.
    /// </summary>
    public double Pitch()
    {
      Vector3 n = e3.Unit();
      Vector3 strike = new Vector3(0, 0, 1) & n;
      if (strike.Mag2() < epsilon * epsilon)
        strike = new Vector3(1, 0, 0);
      strike = strike.Unit();
      // e1 is projected into the plane first, so a tilted e1 still gives its in-plane angle.
      Vector3 line = e1 - n * (e1 | n);
      double angle = Math.Atan2(n | strike & line, strike | line);
      return angle * 180.0 / Math.PI;
    }

    /// <summary>
    /// A copy of the three vectors.
    /// </summary>
    public Axes3 Clone()
    {
      return new Axes3(e1, e2, e3);
    }

    /// <summary>
    /// Writes e1, e2, e3; Restore reads them back in the same order.
    /// </summary>
    public void Save(System.IO.BinaryWriter bw)
    {
      e1.Save(bw);
      e2.Save(bw);
      e3.Save(bw);
    }

    /// <summary>
    /// Reads the vectors written by Save.
    /// </summary>
    public void Restore(System.IO.BinaryReader br)
    {
      e1.Restore(br);
      e2.Restore(br);
      e3.Restore(br);
    }
  }
}
