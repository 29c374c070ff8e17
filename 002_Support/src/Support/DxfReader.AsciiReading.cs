using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace Support
{
    /// <summary>
    /// Reading of ASCII DXF files: the file is a sequence of group code and value lines. From the
    /// HEADER section the version ($ACADVER) is read; from the ENTITIES section the 3DFACE
    /// entities and the polyface meshes (their faces resolved to corner points) go to Images,
    /// and the other POLYLINE entities to Splines. All other sections and entities are skipped.
    /// </summary>
    internal sealed partial class DxfReader
    {
        /// <summary>
        /// A binary DXF file begins with this ASCII text. Only the first BinarySentinel.Length
        /// bytes are compared with it.
        /// </summary>
        private const string BinarySentinel = "AutoCAD Binary DXF";

        /// <summary>
        /// Reads the whole file. Throws DxfException for a binary DXF file and for a group code
        /// that is not a number.
        /// </summary>
        public void Read()
        {
            lines = new List<string>();
            using (stream = File.OpenRead(path))
            {
                byte[] head = new byte[BinarySentinel.Length];
                int count = stream.Read(head, 0, head.Length);
                // A file shorter than the sentinel returns fewer bytes than asked for and is read
                // as text.
                isBinary = count == head.Length && Encoding.ASCII.GetString(head) == BinarySentinel;
                if (isBinary)
                {
                    throw new DxfException("Binary DXF files are not supported: " + path);
                }
                // Rewinds past the bytes taken for the check, so the reader starts at the file's
                // beginning and can find a byte order mark there. Without one it uses
                // Encoding.Default.
                stream.Position = 0;
                using (reader = new StreamReader(stream, Encoding.Default, true))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        lines.Add(line);
                    }
                }
            }
            // Both objects were disposed by the using blocks, so the fields are cleared.
            reader = null;
            stream = null;

            // Remains the version when the header has no $ACADVER or an unrecognised one.
            version = netDxf.Header.DxfVersion.AutoCad12;
            images = new List<Image2>();
            splines = new List<Spline>();
            lineIndex = 0;
            // Counts only 3DFACE and POLYLINE entities, across every ENTITIES section. All faces
            // of one polyface mesh share its number.
            int entityNumber = 0;
            // Loads the first pair. An empty or one-line file yields EOF at once.
            NextPair();
            while (!IsAt("EOF"))
            {
                if (currentPair.Code == 999)
                {
                    // Only the last 999 comment is kept.
                    comment = currentPair.Value;
                    NextPair();
                }
                else if (IsAt("SECTION"))
                {
                    NextPair();
                    // When the pair after SECTION is not code 2, the name is empty and the whole
                    // section is skipped.
                    string name = currentPair.Code == 2 ? currentPair.Value : "";
                    NextPair();
                    if (name == "HEADER")
                    {
                        ReadHeader();
                    }
                    else if (name == "ENTITIES")
                    {
                        ReadEntities(ref entityNumber);
                    }
                    // Stops on ENDSEC without consuming it, and the outer loop's last branch then
                    // steps past it. The EOF test ends a truncated file.
                    while (!IsAt("ENDSEC") && !IsAt("EOF"))
                    {
                        NextPair();
                    }
                }
                else
                {
                    NextPair();
                }
            }
        }

        /// <summary>
        /// Moves to the next group code and value. Past the last line the pair is (0, "EOF").
        /// </summary>
        private void NextPair()
        {
            // A pair needs two lines, so a trailing code line without its value ends the read.
            // Setting lineIndex to lines.Count makes every later call return EOF.
            if (lineIndex + 1 >= lines.Count)
            {
                lineIndex = lines.Count;
                currentPair = new CodeValuePair(0, "EOF");
                return;
            }
            // Trimming accepts padded codes such as "  0". Values are trimmed too, so spaces at
            // either end of a text value are lost.
            string codeText = lines[lineIndex].Trim();
            int code;
            if (!int.TryParse(codeText, NumberStyles.Integer, CultureInfo.InvariantCulture, out code))
            {
                throw new DxfException("Invalid group code '" + codeText + "' in line " + (lineIndex + 1) + " of " + path);
            }
            currentPair = new CodeValuePair(code, lines[lineIndex + 1].Trim());
            lineIndex += 2;
        }

        private bool IsAt(string name)
        {
            // Only code 0 marks section and entity boundaries, so "EOF" under any other code does
            // not end the read.
            return currentPair.Code == 0 && currentPair.Value == name;
        }

        private double ValueAsDouble()
        {
            // Invariant culture parses "1.5" the same on every system locale. A malformed value
            // throws FormatException, not DxfException.
            return double.Parse(currentPair.Value, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private short ValueAsShort()
        {
            // A value outside -32768 to 32767 throws OverflowException.
            return short.Parse(currentPair.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads the header variables up to ENDSEC; only $ACADVER is kept. An unknown version
        /// stays AutoCad12.
        /// </summary>
        private void ReadHeader()
        {
            while (!IsAt("ENDSEC") && !IsAt("EOF"))
            {
                if (currentPair.Code == 9 && currentPair.Value == "$ACADVER")
                {
                    NextPair();
                    // Compares the value with the StringValueAttribute on each public DxfVersion
                    // member. When several match, the last one found wins.
                    foreach (FieldInfo field in typeof(netDxf.Header.DxfVersion).GetFields(BindingFlags.Public | BindingFlags.Static))
                    {
                        foreach (StringValueAttribute attribute in field.GetCustomAttributes(typeof(StringValueAttribute), false))
                        {
                            if (attribute.Value == currentPair.Value)
                            {
                                version = (netDxf.Header.DxfVersion)field.GetValue(null);
                            }
                        }
                    }
                }
                // For $ACADVER this steps past the version value.
                NextPair();
            }
        }

        private void ReadEntities(ref int entityNumber)
        {
            while (!IsAt("ENDSEC") && !IsAt("EOF"))
            {
                if (IsAt("3DFACE"))
                {
                    Read3DFace(entityNumber++);
                }
                else if (IsAt("POLYLINE"))
                {
                    ReadPolyline(entityNumber++);
                }
                else
                {
                    // Skips the entity this pair starts, or a stray pair.
                    NextPair();
                    // Stops at the next code 0 pair, which starts the next entity or is ENDSEC or
                    // EOF, so the loop always ends.
                    while (currentPair.Code != 0)
                    {
                        NextPair();
                    }
                }
            }
        }

        /// <summary>
        /// A 3DFACE has corners 10/20/30 to 13/23/33; a fourth corner equal to the third makes a
        /// triangle.
        /// </summary>
        private void Read3DFace(int entityNumber)
        {
            string layer = "0";
            // 256 is the DXF colour number for the layer's colour. It is kept when code 62 is
            // absent.
            short color = 256;
            double[] x = new double[4];
            double[] y = new double[4];
            double[] z = new double[4];
            NextPair();
            while (currentPair.Code != 0)
            {
                int code = currentPair.Code;
                if (code == 8)
                {
                    layer = currentPair.Value;
                }
                else if (code == 62)
                {
                    // A negative colour number is stored as its magnitude, so -5 becomes 5. -32768
                    // throws OverflowException.
                    color = Math.Abs(ValueAsShort());
                }
                else if (code >= 10 && code <= 13)
                {
                    // Codes 10 to 13 fill slots 0 to 3. A corner whose codes are absent stays at
                    // 0.0.
                    x[code - 10] = ValueAsDouble();
                }
                else if (code >= 20 && code <= 23)
                {
                    y[code - 20] = ValueAsDouble();
                }
                else if (code >= 30 && code <= 33)
                {
                    z[code - 30] = ValueAsDouble();
                }
                NextPair();
            }
            // The comparison is exact, with no tolerance.
            bool triangle = x[3] == x[2] && y[3] == y[2] && z[3] == z[2];
            Point3D[] corners = new Point3D[triangle ? 3 : 4];
            for (int i = 0; i < corners.Length; i++)
            {
                corners[i] = new Point3D(x[i], y[i], z[i]);
            }
            images.Add(new Image2(corners, layer, color, entityNumber));
        }

        /// <summary>
        /// A POLYLINE, its VERTEX records and the closing SEQEND. With flag 64 (polyface mesh) the
        /// vertices flagged 64 are locations and those flagged 128 alone are faces that number
        /// their corners in 71 to 74; each face becomes one Image2. Otherwise the vertex locations
        /// form a Spline, closed with flag 1.
        /// </summary>
        private void ReadPolyline(int entityNumber)
        {
            string layer = "0";
            short color = 256;
            EntityFlags flags = EntityFlags.None;
            NextPair();
            while (currentPair.Code != 0)
            {
                if (currentPair.Code == 8)
                {
                    layer = currentPair.Value;
                }
                else if (currentPair.Code == 62)
                {
                    color = Math.Abs(ValueAsShort());
                }
                else if (currentPair.Code == 70)
                {
                    // Only the PolyfaceMesh and Closed bits are tested below.
                    flags = (EntityFlags)ValueAsShort();
                }
                NextPair();
            }

            List<PolyfaceVertex> vertices = new List<PolyfaceVertex>();
            List<PolyfaceFace> faces = new List<PolyfaceFace>();
            // Only VERTEX entities directly after the POLYLINE belong to it.
            while (IsAt("VERTEX"))
            {
                double x = 0.0, y = 0.0, z = 0.0;
                int vertexFlags = 0;
                short faceColor = 256;
                int[] indexes = new int[4];
                NextPair();
                while (currentPair.Code != 0)
                {
                    int code = currentPair.Code;
                    if (code == 10)
                    {
                        x = ValueAsDouble();
                    }
                    else if (code == 20)
                    {
                        y = ValueAsDouble();
                    }
                    else if (code == 30)
                    {
                        z = ValueAsDouble();
                    }
                    else if (code == 62)
                    {
                        faceColor = Math.Abs(ValueAsShort());
                    }
                    else if (code == 70)
                    {
                        vertexFlags = ValueAsShort();
                    }
                    else if (code >= 71 && code <= 74)
                    {
                        // Codes 71 to 74 fill slots 0 to 3. A slot left at 0 adds no corner.
                        indexes[code - 71] = ValueAsShort();
                    }
                    NextPair();
                }
                // A record counts as a face only inside a polyface mesh, with bit 128 set and bit
                // 64 clear. Every other vertex is a location, including all vertices of a plain
                // polyline.
                if ((flags & EntityFlags.PolyfaceMesh) != 0 && (vertexFlags & 128) != 0 && (vertexFlags & 64) == 0)
                {
                    faces.Add(new PolyfaceFace(indexes, faceColor));
                }
                else
                {
                    vertices.Add(new PolyfaceVertex(new Point3D(x, y, z)));
                }
            }
            // The attributes of SEQEND are skipped. When SEQEND is absent, the current pair
            // already starts the next entity.
            if (IsAt("SEQEND"))
            {
                NextPair();
                while (currentPair.Code != 0)
                {
                    NextPair();
                }
            }

            if ((flags & EntityFlags.PolyfaceMesh) != 0)
            {
                foreach (PolyfaceFace face in faces)
                {
                    List<Point3D> corners = new List<Point3D>();
                    foreach (int index in face.VertexIndexes)
                    {
                        // Indexes are 1-based and the sign is dropped, so -3 selects vertices[2].
                        // An index of 0 or one past the vertex count adds no corner.
                        int number = Math.Abs(index);
                        if (number >= 1 && number <= vertices.Count)
                        {
                            corners.Add(vertices[number - 1].Location);
                        }
                    }
                    // A face with fewer than three resolved corners is dropped. A triangle face
                    // with 74 at 0 gives three corners.
                    if (corners.Count >= 3)
                    {
                        // A face colour of 256 takes the polyline's colour.
                        short faceColor = face.Color == 256 ? color : face.Color;
                        images.Add(new Image2(corners.ToArray(), layer, faceColor, entityNumber));
                    }
                }
            }
            else
            {
                List<Point3D> points = new List<Point3D>();
                foreach (PolyfaceVertex vertex in vertices)
                {
                    points.Add(vertex.Location);
                }
                splines.Add(new Spline(points, layer, color, (flags & EntityFlags.Closed) != 0));
            }
        }
    }
}
