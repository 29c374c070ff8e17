/*
 * Keeps an ordered list of Point3D values on top of CollectionBase and derives geometric fits from
 * them on every read, with no caching. Two of the fits centre the points on Centroid, accumulate
 * the six distinct products of centred coordinates into a symmetric Matrix32 and take columns of
 * its Rotated form. Two others accumulate raw sums and solve a 3×3 system through
 * LinearSolver.Solve. Starting sums, loop bounds, indices and returned flags all come from
 * Graphics3DManifestLoader, so the exact thresholds live there.
 */
using System;
using System.Collections;

namespace Support {
    internal partial class PointCollection : System.Collections.CollectionBase {
        private bool disposed;

        public enum SampleOrder {
            None,
            First,
            Second,
            Third,
            Fourth,
            Fifth
        }


        public PointCollection() {
        }

        /// <summary>
        /// Finalizer; passes a loaded flag to the Dispose overload of this partial class.
        /// </summary>
        ~PointCollection() {
            this.Dispose(Graphics3DManifestLoader.GetInt32(74614) != 0);
        }

        /// <summary>
        /// Casts each stored entry to Point3D. An entry of another type added through the untyped
        /// IList throws InvalidCastException on read. An index outside 0..Count-1 throws
        /// ArgumentOutOfRangeException from CollectionBase.
        /// </summary>
        public Point3D this[int index] {
            get {
                return (Point3D)List[index];
            }
            set {
                List[index] = value;
            }
        }

        //-------------------------------------------------------------
        // IsCollinear
        //-------------------------------------------------------------
        public bool IsCollinear {
            // Works in stages. It takes xp0, finds the first point that differs from it, then
            // finds the first point off the line through those two, and finally checks every point
            // against the plane through all three. If either search finds nothing, it returns
            // early with a loaded flag.
            get {
                // A set smaller than a loaded count returns a loaded flag without doing any
                // geometry.
                if (this.Count < Graphics3DManifestLoader.GetInt32(74626)) {
                    return Graphics3DManifestLoader.GetInt32(74630) != 0;
                }

                Point3D xp0 = this[Graphics3DManifestLoader.GetInt32(74634)];
                // Left null so that the checks below can tell when a search found no point.
                Point3D xp1 = null;
                Point3D xp2 = null;

                for (int i = Graphics3DManifestLoader.GetInt32(74638); i < Count; i += Graphics3DManifestLoader.GetInt32(74642)) {
                    if (Point3D.AreNotEqual(this[i], xp0)) {
                        xp1 = this[i];
                        break;
                    }
                }

                // Every point equals xp0 under Point3D.AreNotEqual, so no line can be formed.
                if (Point3D.AreEqual(xp1, null)) {
                    return Graphics3DManifestLoader.GetInt32(74646) != 0;
                }

                Line3D rw1 = new Line3D(xp0, xp1);
                Plane rw2 = null;

                for (int i = Graphics3DManifestLoader.GetInt32(74650); i < this.Count; i += Graphics3DManifestLoader.GetInt32(74654)) {
                    if (!this[i].IsOnLine(rw1)) {
                        xp2 = this[i];
                        break;
                    }
                }

                // Every point lies on rw1, so there is no third point that is off that line.
                if (Point3D.AreEqual(xp2, null)) {
                    return Graphics3DManifestLoader.GetInt32(74658) != 0;
                }

                rw2 = new Plane(xp0, xp1, xp2);

                // Any point off rw2 ends the loop with a loaded result. The final flag is returned
                // only when every point passes.
                for (int i = Graphics3DManifestLoader.GetInt32(74662); i < Count; i += Graphics3DManifestLoader.GetInt32(74670)) {
                    if (!rw2.Contains(this[i])) {
                        return Graphics3DManifestLoader.GetInt32(74666) != 0;
                    }
                }

                return Graphics3DManifestLoader.GetInt32(74674) != 0;
            }
        }

        public Point3D Centroid {
            get {
                // The sums start from loaded values and add each point's X, Y and Z. The result is
                // each sum divided by Count.
                double x = Graphics3DManifestLoader.GetDouble(74678), y = Graphics3DManifestLoader.GetDouble(74686), z = Graphics3DManifestLoader.GetDouble(74694);

                for (int i = Graphics3DManifestLoader.GetInt32(74702); i < Count; i += Graphics3DManifestLoader.GetInt32(74706)) {
                    x += this[i].X;
                    y += this[i].Y;
                    z += this[i].Z;
                }

                Point3D pt = new Point3D();

                // Count is an int and the sums are doubles, so an empty collection gives NaN or
                // infinity rather than throwing.
                pt.X = x / Count;
                pt.Y = y / Count;
                pt.Z = z / Count;

                return pt;
            }
        }

        //-------------------------------------------------------------
        // Leasted sqaure error (LSE)
        //-------------------------------------------------------------
        public Plane LeastSquaresLine {
            get {
                // Centroid is read once and reused, because each read of it makes a full pass over
                // the points.
                Point3D c = Centroid;

                double sumXX = Graphics3DManifestLoader.GetDouble(74710), sumXY = Graphics3DManifestLoader.GetDouble(74718), sumXZ = Graphics3DManifestLoader.GetDouble(74726);
                double sumYY = Graphics3DManifestLoader.GetDouble(74734), sumYZ = Graphics3DManifestLoader.GetDouble(74742), sumZZ = Graphics3DManifestLoader.GetDouble(74750);
                // Accumulates centred products. For example, the point (3, 1, 2) with centroid (1,
                // 0, 0) adds 4 to sumXX, 2 to sumXY, 4 to sumXZ, 1 to sumYY, 2 to sumYZ and 4 to
                // sumZZ.
                foreach (Point3D p in this) {
                    sumXX += (p.X - c.X) * (p.X - c.X);
                    sumXY += (p.X - c.X) * (p.Y - c.Y);
                    sumXZ += (p.X - c.X) * (p.Z - c.Z);

                    sumYY += (p.Y - c.Y) * (p.Y - c.Y);
                    sumYZ += (p.Y - c.Y) * (p.Z - c.Z);
                    sumZZ += (p.Z - c.Z) * (p.Z - c.Z);
                }

                Matrix32 m = new Matrix32();

                // Filled symmetrically, so M12 equals M21, M13 equals M31 and M23 equals M32.
                m.M11 = sumXX; m.M12 = sumXY; m.M13 = sumXZ;
                m.M21 = sumXY; m.M22 = sumYY; m.M23 = sumYZ;
                m.M31 = sumXZ; m.M32 = sumYZ; m.M33 = sumZZ;

                // DiagonalValues and Rotated are read from the same matrix. The branch below
                // compares entries of the first to choose columns of the second.
                double[] vlambda = m.DiagonalValues;
                Matrix32 vx = m.Rotated;

                // Each comparison becomes 0 or 1 and is matched against a loaded flag. The
                // non-short-circuit & evaluates both comparisons. The branch taken decides which
                // two columns of vx span the returned Plane through the centroid.
                if ((vlambda[Graphics3DManifestLoader.GetInt32(74758)] <= vlambda[Graphics3DManifestLoader.GetInt32(74762)] ? 0 : 1) == Graphics3DManifestLoader.GetInt32(74766) &
                    (vlambda[Graphics3DManifestLoader.GetInt32(74770)] <= vlambda[Graphics3DManifestLoader.GetInt32(74774)] ? 0 : 1) == Graphics3DManifestLoader.GetInt32(74778)) {

                    return new Plane(c, vx.GetColumn(Graphics3DManifestLoader.GetInt32(74782)), vx.GetColumn(Graphics3DManifestLoader.GetInt32(74786)));
                }
                else if ((vlambda[Graphics3DManifestLoader.GetInt32(74790)] <= vlambda[Graphics3DManifestLoader.GetInt32(74794)] ? 0 : 1) == Graphics3DManifestLoader.GetInt32(74798) &
                         (vlambda[Graphics3DManifestLoader.GetInt32(74802)] <= vlambda[Graphics3DManifestLoader.GetInt32(74806)] ? 0 : 1) == Graphics3DManifestLoader.GetInt32(74810)) {

                    return new Plane(c, vx.GetColumn(Graphics3DManifestLoader.GetInt32(74814)), vx.GetColumn(Graphics3DManifestLoader.GetInt32(74818)));
                }
                else {
                    return new Plane(c, vx.GetColumn(Graphics3DManifestLoader.GetInt32(74822)), vx.GetColumn(Graphics3DManifestLoader.GetInt32(74826)));
                }
            }
        }

        /// <summary>
        /// Follows the same steps as LeastSquaresLine but returns a Line3D through the centroid
        /// along a single column of the Rotated matrix.
        /// </summary>
        public Line3D BestFitPlane {
            get {
                Point3D c = Centroid;

                double sumXX = Graphics3DManifestLoader.GetDouble(74830), sumXY = Graphics3DManifestLoader.GetDouble(74838), sumXZ = Graphics3DManifestLoader.GetDouble(74846);
                double sumYY = Graphics3DManifestLoader.GetDouble(74854), sumYZ = Graphics3DManifestLoader.GetDouble(74862), sumZZ = Graphics3DManifestLoader.GetDouble(74870);
                // Subtracts each centred product instead of adding it. For example, the point (3,
                // 1, 2) with centroid (1, 0, 0) takes 4 off sumXX, 2 off sumXY and 4 off sumZZ.
                foreach (Point3D p in this) {
                    sumXX -= (p.X - c.X) * (p.X - c.X);
                    sumXY -= (p.X - c.X) * (p.Y - c.Y);
                    sumXZ -= (p.X - c.X) * (p.Z - c.Z);

                    sumYY -= (p.Y - c.Y) * (p.Y - c.Y);
                    sumYZ -= (p.Y - c.Y) * (p.Z - c.Z);
                    sumZZ -= (p.Z - c.Z) * (p.Z - c.Z);
                }

                Matrix32 m = new Matrix32();

                m.M11 = sumXX; m.M12 = sumXY; m.M13 = sumXZ;
                m.M21 = sumXY; m.M22 = sumYY; m.M23 = sumYZ;
                m.M31 = sumXZ; m.M32 = sumYZ; m.M33 = sumZZ;

                // Adds m.Trace to each diagonal entry after the subtraction, shifting all three by
                // the same amount before DiagonalValues and Rotated are read.
                double sum = m.Trace;
                m.M11 += sum; m.M22 += sum; m.M33 += sum;
                double[] vlambda = m.DiagonalValues;
                Matrix32 vx = m.Rotated;

                // Uses the same 0-or-1 comparison scheme as LeastSquaresLine, under its own loaded
                // indices. It picks one column as the line direction.
                if ((vlambda[Graphics3DManifestLoader.GetInt32(74878)] <= vlambda[Graphics3DManifestLoader.GetInt32(74882)] ? 0 : 1) == Graphics3DManifestLoader.GetInt32(74886) &
                    (vlambda[Graphics3DManifestLoader.GetInt32(74890)] <= vlambda[Graphics3DManifestLoader.GetInt32(74894)] ? 0 : 1) == Graphics3DManifestLoader.GetInt32(74898)) {

                    return new Line3D(c, vx.GetColumn(Graphics3DManifestLoader.GetInt32(74902)));
                }
                else if ((vlambda[Graphics3DManifestLoader.GetInt32(74906)] <= vlambda[Graphics3DManifestLoader.GetInt32(74910)] ? 0 : 1) == Graphics3DManifestLoader.GetInt32(74914) &
                         (vlambda[Graphics3DManifestLoader.GetInt32(74918)] <= vlambda[Graphics3DManifestLoader.GetInt32(74922)] ? 0 : 1) == Graphics3DManifestLoader.GetInt32(74926)) {

                    return new Line3D(c, vx.GetColumn(Graphics3DManifestLoader.GetInt32(74930)));
                }
                else {
                    return new Line3D(c, vx.GetColumn(Graphics3DManifestLoader.GetInt32(74934)));
                }
            }
        }

        //-------------------------------------------------------------
        // PrincipalLine
        //-------------------------------------------------------------
        public Plane PrincipalLine
        {
            get {
                // Uses raw, uncentred sums. The matrix has the shape of the normal equations for z
                // = a·x + b·y + c. In the place where a point count would sit, it holds sumZ,
                // which grows by a loaded amount per point. The right-hand side v holds Σx·z, Σy·z
                // and Σz.
                double sumXX = Graphics3DManifestLoader.GetDouble(74938), sumXY = Graphics3DManifestLoader.GetDouble(74946), sumX = Graphics3DManifestLoader.GetDouble(74954);
                double sumYY = Graphics3DManifestLoader.GetDouble(74962), sumY = Graphics3DManifestLoader.GetDouble(74970), sumZ = Graphics3DManifestLoader.GetDouble(74978);
                double sumXZ = Graphics3DManifestLoader.GetDouble(74986), sumYZ = Graphics3DManifestLoader.GetDouble(74994), sumZ1 = Graphics3DManifestLoader.GetDouble(75002);
                foreach (Point3D p in this) {
                    // For the point (2, 3, 5): sumXX grows by 4, sumXY by 6, sumX by 2, sumYY by
                    // 9, sumY by 3, sumXZ by 10, sumYZ by 15 and sumZ1 by 5.
                    sumXX += p.X * p.X; sumXY += p.X * p.Y; sumX += p.X;
                    sumYY += p.Y * p.Y; sumY += p.Y; sumZ += Graphics3DManifestLoader.GetDouble(75010);
                    sumXZ += p.X * p.Z; sumYZ += p.Y * p.Z; sumZ1 += p.Z;
                }

                Matrix32 m = new Matrix32();

                m.M11 = sumXX; m.M12 = sumXY; m.M13 = sumX;
                m.M21 = sumXY; m.M22 = sumYY; m.M23 = sumY;
                m.M31 = sumX; m.M32 = sumY; m.M33 = sumZ;
                Coordinate3 v = new Coordinate3(sumXZ, sumYZ, sumZ1);

                // The three solved components are passed straight to the Plane constructor in the
                // order s.X, s.Y, s.Z.
                Coordinate3 s = LinearSolver.Solve(m, v);
                return new Plane(s.X, s.Y, s.Z);
            }
        }

        //-------------------------------------------------------------
        // PrincipalPlane
        //-------------------------------------------------------------
        public Line3D PrincipalPlane {
            get {
                // Ignores Z: sumXZ collects x·y and sumZ1 collects y. For the point (2, 3, 7),
                // sumXX grows by 4, sumX by 2, sumXZ by 6 and sumZ1 by 3.
                double sumXX = Graphics3DManifestLoader.GetDouble(75018), sumX = Graphics3DManifestLoader.GetDouble(75026), sumZ = Graphics3DManifestLoader.GetDouble(75034);
                double sumXZ = Graphics3DManifestLoader.GetDouble(75042), sumZ1 = Graphics3DManifestLoader.GetDouble(75050);

                foreach (Point3D p in this) {
                    sumXX += p.X * p.X; sumX += p.X; sumZ += Graphics3DManifestLoader.GetDouble(75058);
                    sumXZ += p.X * p.Y; sumZ1 += p.Y;
                }

                Matrix32 m = new Matrix32();

                // Only the upper-left 2×2 block comes from the points. The third row and column,
                // and the third entry of v, are loaded values that fill out the 3×3 system that
                // LinearSolver.Solve accepts.
                m.M11 = sumXX; m.M12 = sumX; m.M13 = Graphics3DManifestLoader.GetDouble(75066);
                m.M21 = sumX; m.M22 = sumZ; m.M23 = Graphics3DManifestLoader.GetDouble(75074);
                m.M31 = Graphics3DManifestLoader.GetDouble(75082); m.M32 = Graphics3DManifestLoader.GetDouble(75090); m.M33 = Graphics3DManifestLoader.GetDouble(75098);


                Coordinate3 v = new Coordinate3(sumXZ, sumZ1, Graphics3DManifestLoader.GetDouble(75106));
                Coordinate3 s = LinearSolver.Solve(m, v);

                // The line passes through a point whose Y is s.Y and runs along a direction whose
                // Y is s.X. Their other components are loaded values.
                Point3D p1 = new Point3D(Graphics3DManifestLoader.GetDouble(75114), s.Y, Graphics3DManifestLoader.GetDouble(75122));
                Coordinate3 v1 = new Coordinate3(Graphics3DManifestLoader.GetDouble(75130), s.X, Graphics3DManifestLoader.GetDouble(75138));
                return new Line3D(p1, v1);
            }
        }
    }
}
