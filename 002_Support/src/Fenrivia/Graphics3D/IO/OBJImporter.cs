/*
 * Reads an OBJ text file into an array of meshes, and loads the material library it names. Read
 * makes two passes over the file. The first pass stops at the first line that starts with 'm' and
 * hands that library to LoadMaterialLibrary, which fills the shared material and texture lists.
 * The second pass dispatches each line on its first character: group, object and some material
 * lines start new meshes, and vertex, texture and face lines go to the Add helpers. Face indices
 * count across the whole file, so the vertex and texture totals of earlier meshes are passed to
 * AddFace to make the indices local. At the end, meshes with no faces are dropped and meshes
 * without a valid texture become single-color copies.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Globalization;
using Fenrivia.Graphics3D.Entities;
using Fenrivia.Graphics3D.Interfaces;
using Support;
namespace Fenrivia.Graphics3D.IO
{
    /// <summary>
    /// Provides a method to import a obj file into Entity
    /// </summary>
    public class OBJImporter
    {
        /// <summary>
        /// Initializes a new instance of the class
        /// </summary>
        public OBJImporter()
        {
        }

        /// <summary>
        /// Reads the meshes of an OBJ file together with its material library.
        /// </summary>
        /// <param name="fileName">Input an OBJ File</param>
        /// <returns>Read IEntity from File</returns>
        public static Interfaces.IEntity[] Read(string fileName)
        {
            // Returns null when the graphics control is not ready, while a missing file gives an
            // empty array, so callers must handle both results.
            if (!GraphicsControl.IsReady())
            {
                return null;
            }

            // Once the file is open, the last entry of vRet is always the mesh being filled, and
            // vPoly refers to that same mesh.
            var vRet = new List<Interfaces.IEntity>();
            // Shared with LoadMaterialLibrary, so an image named by several materials is loaded
            // once and the same Texture object is reused.
            var texList = new List<Texture>();
            // Holds MaterialData objects, which are looked up by name when a line starting with
            // 'u' is read.
            var mtlList = new ArrayList();

            // Running totals of the vertices and texture coordinates in meshes closed by group or
            // object lines. AddFace subtracts them from the file's 1-based indices. For example,
            // if the first mesh had 8 vertices, index 9 in the second mesh becomes 9 - 1 - 8 = 0.
            int vVertQty = 0;
            int vTextQty = 0;
            // Set once a material has been applied to the current mesh, and cleared whenever a new
            // mesh starts.
            bool newMtl = false;

            if (File.Exists(fileName))
            {
                TextReader TR = new StreamReader(fileName);

                if (!GraphicsControl.IsLoaded())
                {
                    return null;
                }

                // The first mesh exists before any line is read, so vertices and faces that come
                // before any group line go into it.
                vRet.Add(new PolyfaceMeshWithTexture());
                PolyfaceMeshWithTexture vPoly = (PolyfaceMeshWithTexture)vRet[0];

                bool ret = false;
                int vVal;
                // First pass: lines are skipped until one starts with 'm', and that line is taken
                // as the library reference. Because the loop then stops, only the first such line
                // is used. Without one, the whole file is read and no materials are loaded.
                while ((vVal = TR.Peek()) != -1 && ret == false)
                {
                    char vChar = (char)vVal;
                    if (vChar == 'm')
                    {
                        string roadMtlData = TR.ReadLine();
                        string replacestr = roadMtlData.Replace("\t", " ");
                        string trimstr = replacestr.Trim();

                        // The keyword before the first space is dropped; tabs, backslashes and
                        // quotes are trimmed from both ends of the rest, and the result is joined
                        // to the OBJ file's folder.
                        string MtlName = trimstr.Substring(trimstr.IndexOf(' ') + 1).Trim().Trim(new char[] { '\t', '\\', '\"' });
                        // Example: for models\car.obj and the line "mtllib car.mtl", the library
                        // path becomes models\car.mtl.
                        string stringPath = System.IO.Path.GetDirectoryName(fileName);
                        LoadMaterialLibrary(stringPath + "\\" + MtlName, texList, mtlList);
                        ret = true;
                    }
                    else
                    {
                        {
                            string trash = TR.ReadLine();
                        }
                    }
                }

                // The first reader is closed and a new one reopens the file, so the second pass
                // starts at the beginning.
                TR.Close();

                //２周目のファイル読込（頂点Setとポリゴンなど）
                TR = new StreamReader(File.Open(fileName, FileMode.Open));
                // Each line is classified by its first character through Peek and then consumed by
                // ReadLine in its case. A line that is empty or starts with whitespace falls to
                // the default case and is skipped.
                while ((vVal = TR.Peek()) != -1)
                {
                    char ch = (char)vVal;
                    switch (ch)
                    {
                        case 'g':
                            string line = TR.ReadLine();

                            // A new mesh starts only if the current one already has faces, so a
                            // group line before any face just renames the current mesh. The counts
                            // of the closed mesh are added to the offsets because later face
                            // indices count across all meshes.
                            if (vPoly.nFace > 0)
                            {
                                vRet.Add(new PolyfaceMeshWithTexture());
                                vPoly = (PolyfaceMeshWithTexture)vRet[vRet.Count - 1];
                                newMtl = false;

                                vVertQty += ((PolyfaceMeshWithTexture)vRet[vRet.Count - 2]).nVertex;
                                vTextQty += ((PolyfaceMeshWithTexture)vRet[vRet.Count - 2]).nTextCoord;
                            }

                            // The name is the text after the first colon. A group line without a
                            // colon leaves the name unchanged.
                            int Pos = line.IndexOf(':');
                            if (Pos != -1)
                            {
                                vPoly.Name = line.Substring(Pos + 1);
                            }

                            // If the next line starts with 'v', it is read here and added as a
                            // vertex of the current mesh.
                            vVal = TR.Peek();

                            //次が頂点の時
                            if ((char)vVal == 'v')
                            {
                                line = TR.ReadLine();
                                AddVertexLine(vPoly, line);
                            }

                            break;

                        case 'o':
                            line = TR.ReadLine();

                            // Same mesh split as for a group line, but an object line supplies no
                            // name.
                            if (vPoly.nFace > 0)
                            {
                                vRet.Add(new PolyfaceMeshWithTexture());
                                vPoly = (PolyfaceMeshWithTexture)vRet[vRet.Count - 1];
                                newMtl = false;

                                vVertQty += ((PolyfaceMeshWithTexture)vRet[vRet.Count - 2]).nVertex;
                                vTextQty += ((PolyfaceMeshWithTexture)vRet[vRet.Count - 2]).nTextCoord;
                            }
                            break;

                        case 'f':
                            line = TR.ReadLine();
                            // The offsets cover only closed meshes; the current mesh's own
                            // vertices are not subtracted, so its indices stay local.
                            AddFace(vPoly, line, vVertQty, vTextQty);
                            vVal = TR.Peek();

                            // A material line straight after a face starts a new mesh, even when
                            // the current mesh has no faces. Its faces may still use the vertices
                            // and texture coordinates read before, so the new mesh starts with
                            // those of the mesh before it and the offsets stay as they are.
                            if ((char)vVal == 'u')
                            {
                                vRet.Add(new PolyfaceMeshWithTexture());
                                vPoly = (PolyfaceMeshWithTexture)vRet[vRet.Count - 1];
                                newMtl = false;

                                PolyfaceMeshWithTexture before = (PolyfaceMeshWithTexture)vRet[vRet.Count - 2];
                                for (int i = 0; i < before.nVertex; i++)
                                    vPoly.AddVertex(before.vertexArray.Array[i]);
                                for (int i = 0; i < before.nTextCoord; i++)
                                    vPoly.AddVertTexCoord(before.textureCoord.Array[i].X, before.textureCoord.Array[i].Y);
                            }
                            break;

                        case 'u':
                            // A material line applies to the current mesh, whether it follows a
                            // group line or starts a new mesh after a face. A material is applied
                            // at most once per mesh, because newMtl stays set until a new mesh is
                            // started.
                            string mtlstr = TR.ReadLine();
                            string[] mtlstrs = mtlstr.Split(new char[] { ' ' });

                            // Only the second space-separated token is used as the material name.
                            // A line with no name, or a name not found in mtlList, leaves the mesh
                            // as it is. If several materials share the name, each is applied in
                            // turn, so the last match in the list wins.
                            if (mtlstrs.Length > 1 && newMtl == false)
                            {
                                string mtlName = mtlstrs[1];
                                foreach (MaterialData inOutMtl in mtlList)
                                {
                                    if (inOutMtl.Name == mtlName)
                                    {
                                        ApplyMaterial(vPoly, inOutMtl);
                                        newMtl = true;
                                    }
                                }
                            }
                            break;

                        case 'v':
                            line = TR.ReadLine();
                            // The second character decides the kind: "v " adds a position, "vt"
                            // adds a texture coordinate, and anything else, such as a normal line,
                            // is ignored.
                            switch (line[1])
                            {
                                case ' ':
                                    AddVertexLine(vPoly, line);
                                    break;

                                case 't':
                                    AddTexCoordLine(vPoly, line);
                                    break;

                                default:
                                    break;
                            }
                            break;

                        default:
                            string outstr = TR.ReadLine();
                            break;
                    }
                }

                TR.Close();
            }

            // Meshes that ended with no faces are dropped, so a file without faces returns an
            // empty array.
            var texRemove = new List<PolyfaceMeshWithTexture>();
            foreach (PolyfaceMeshWithTexture vTmp in vRet)
            {
                if (vTmp.nFace == 0)
                {
                    texRemove.Add(vTmp);
                }
            }

            foreach (PolyfaceMeshWithTexture vTmp in texRemove)
            {
                bool vRemove = vRet.Remove(vTmp);
            }
            texRemove.Clear();

            // A mesh whose texture is not valid is replaced by a PolyfaceMeshWithSingleColor copy
            // appended at the end. In the result, textured meshes therefore come first in file
            // order, followed by the untextured ones in file order.
            foreach (PolyfaceMeshWithTexture vTmp in vRet)
            {
                if (vTmp.GetTexture().IsValid() == false)
                {
                    texRemove.Add(vTmp);
                }
            }

            foreach (PolyfaceMeshWithTexture vTmp in texRemove)
            {
                bool vRemove = vRet.Remove(vTmp);
            }

            foreach (PolyfaceMeshWithTexture vTmp in texRemove)
            {
                PolyfaceMeshWithSingleColor add = new PolyfaceMeshWithSingleColor();
                add.Copy(vTmp);
                vRet.Add(add);
            }
            texRemove.Clear();

            return vRet.ToArray();
        }

        /// <summary>
        /// Loads material information for the mesh.
        /// </summary>
        /// <param name="a">The mesh that receives the material</param>
        /// <param name="inOutMtl">The material read from the library</param>
        internal static void ApplyMaterial(PolyfaceMeshWithTexture a, MaterialData inOutMtl)
        {
            // The mesh color comes from the ambient channels, scaled by 255 and truncated, with
            // full alpha; for example, 0.5 gives 127. A value outside 0..1 gives a component
            // outside 0..255, which Color.FromArgb rejects with an ArgumentException.
            Color color = Color.FromArgb(255,
                                        (int)(inOutMtl.AmbientColor[0] * 255),
                                        (int)(inOutMtl.AmbientColor[1] * 255),
                                        (int)(inOutMtl.AmbientColor[2] * 255));

            a.Color = color;

            // MaterialData's constructor creates a Texture, so materials built by
            // LoadMaterialLibrary pass this check even without a map line. Read later calls
            // IsValid on the mesh texture to decide which meshes stay textured.
            if (inOutMtl.DiffuseTexture != null)
            {
                a.SetTexture(inOutMtl.DiffuseTexture);
                a.ShowTexture = true;
            }
        }

        /// <summary>
        /// Loads face information to the mesh.
        /// </summary>
        /// <param name="a">The mesh that receives the face</param>
        /// <param name="value">The face line</param>
        /// <param name="vVertQty">Number of vertices in the preceding meshes</param>
        /// <param name="vTextQty">Number of texture coordinates in the preceding meshes</param>
        internal static void AddFace(PolyfaceMeshWithTexture a, string value, int vVertQty, int vTextQty)
        {
            // Token 0 is the face keyword and tokens 1 onward are corners. Runs of spaces are
            // collapsed, and tokens 1 and 2 are always read.
            string[] work = value.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            int vertIdx = 0;
            int texIdx = 0;
            int normIdx = 0;

            int v1 = 0;
            int v2 = 0;
            int v3 = 0;
            int v4 = 0;

            int t1 = 0;
            int t2 = 0;
            int t3 = 0;
            int t4 = 0;

            // Each corner has the form v, v/t, v//n or v/t/n, as read by ParseFaceIndices.
            ParseFaceIndices(work[1], ref vertIdx, ref texIdx, ref normIdx);
            // A negative index counts back from the latest vertex, so the offsets are dropped and
            // the index is resolved further down against this mesh's own counts.
            if (vertIdx < 0)
            {
                vVertQty = 0;
                vTextQty = 0;
            }
            v1 = vertIdx - 1 - vVertQty;
            // Whether the face carries texture indices is decided by the first corner alone.
            bool hasTexture = texIdx != 0;
            if (hasTexture)
            {
                t1 = texIdx - 1 - vTextQty;
            }
            else
            {
                t1 = 0;
            }

            // texIdx is reset before each later corner, so a corner without a texture index gets 0
            // rather than the previous corner's value.
            texIdx = 0;
            ParseFaceIndices(work[2], ref vertIdx, ref texIdx, ref normIdx);
            v2 = vertIdx - 1 - vVertQty;
            if (hasTexture)
            {
                t2 = texIdx - 1 - vTextQty;
            }

            texIdx = 0;
            if (work.Length > 3)
            {
                ParseFaceIndices(work[3], ref vertIdx, ref texIdx, ref normIdx);
                v3 = vertIdx - 1 - vVertQty;
                if (hasTexture)
                {
                    t3 = texIdx - 1 - vTextQty;
                }
            }

            texIdx = 0;
            if (work.Length > 4)
            {
                ParseFaceIndices(work[4], ref vertIdx, ref texIdx, ref normIdx);
                v4 = vertIdx - 1 - vVertQty;
                if (hasTexture)
                {
                    t4 = texIdx - 1 - vTextQty;
                }
            }

            // Relative indices are resolved against the current mesh only. With 10 vertices and
            // the corner -1, v1 is -1 - 1 = -2 before this step and 10 - 2 + 1 = 9 after it, which
            // is the last vertex. Only the sign of v1 is tested, and the same rule is then applied
            // to every corner.
            if (v1 < 0)
            {
                v1 = a.nVertex + v1 + 1;
                v2 = a.nVertex + v2 + 1;
                v3 = a.nVertex + v3 + 1;
                if (work.Length > 4)
                {
                    v4 = a.nVertex + v4 + 1;
                }
            }

            // Texture indices follow the same rule, keyed on the sign of t1.
            if (t1 < 0)
            {
                t1 = a.nTextCoord + t1 + 1;
                t2 = a.nTextCoord + t2 + 1;
                t3 = a.nTextCoord + t3 + 1;
                if (work.Length > 4)
                {
                    t4 = a.nTextCoord + t4 + 1;
                }
            }

            // A fourth corner makes a quad. Corners after the fourth are ignored.
            if (work.Length > 4)
            {
                a.AddPolyface(new int[] { v1, v2, v3, v4 });
                // The new face is the last one, so nFace - 1 is the index that receives its
                // texture coordinates.
                int quadFace = a.nFace - 1;
                if (hasTexture)
                {
                    a.SetTexture2dCoord(quadFace, new int[] { t1, t2, t3, t4 });
                }
            }
            else
            {
                a.AddPolyface(new int[] { v1, v2, v3 });
                int triFace = a.nFace - 1;
                if (hasTexture)
                {
                    a.SetTexture2dCoord(triFace, new int[] { t1, t2, t3 });
                }
            }
        }

        /// <summary>
        /// Loads coordinate information of the mesh
        /// </summary>
        /// <param name="value">One vertex entry of a face line</param>
        /// <param name="_f">Vertex index</param>
        /// <param name="_v">Texture coordinate index</param>
        /// <param name="_t">Normal index</param>
        internal static void ParseFaceIndices(string value, ref int _f, ref int _v, ref int _t)
        {
            // The number of slash-separated parts decides which refs are set: "5" sets the vertex,
            // "5/2" the vertex and texture, "5//8" the vertex and normal, and "5/2/8" all three.
            // Refs not set in a case keep their incoming value, and an entry with more than three
            // parts changes nothing. A non-numeric part makes int.Parse throw a FormatException.
            string[] work = value.Split(new char[] { '/' });

            switch (work.Length)
            {
                case 1:
					{
		        		_f = int.Parse(value);
						break;
					}
                case 2:
					{
		        		_f = int.Parse(work[0]);
		        		_v = int.Parse(work[1]);
						break;
					}
                case 3:
					{
		        		if (work[1] == "")
						{
							//eg.5//8
							_f = int.Parse(work[0]);
							_t = int.Parse(work[2]);
						}
						else
						{
							//eg.5/2/8
							_f = int.Parse(work[0]);
							_v = int.Parse(work[1]);
							_t = int.Parse(work[2]);
						}
						break;
					}
                default:
					{
						break;
					}
            }
        }

        /// <summary>
        /// Counts the entries separated by '/'
        /// </summary>
        /// <param name="value">One vertex entry of a face line</param>
        /// <returns>The number of entries</returns>
        internal static int CountSlashes(string value)
        {
            // Starts at one because n slashes separate n + 1 parts. "5/2/8" gives 3, and "5//8"
            // also gives 3 because empty parts are counted.
            int ret = 1;

            foreach (char c in value)
            {
                if (c == '/')
                {
                    ret = ret + 1;
                }
            }
            return ret;
        }

        /// <summary>
        /// Reads the materials of an MTL file
        /// </summary>
        /// <param name="fileName">The MTL file</param>
        /// <param name="texList">Textures loaded so far</param>
        /// <param name="mtlList">Receives the materials</param>
        internal static void LoadMaterialLibrary(string fileName, List<Texture> texList, ArrayList mtlList)
        {
            // A missing library shows a message box naming the path and returns with mtlList
            // unchanged, so the meshes get no materials.
            if (!File.Exists(fileName)) { System.Windows.Forms.DialogResult res = MessageBox.Show("File Not Found." + fileName); return; }

            //ファイル読込みStream生成
            TextReader tr = new StreamReader(File.Open(fileName, FileMode.Open));
            // valMtl is the material being filled, and ret stays true while that material has not
            // yet been added to mtlList.
            MaterialData valMtl = null;
            int value;
            bool ret = false;
            // As in Read, dispatch uses only the first character, so an indented line falls to the
            // default case.
            while ((value = tr.Peek()) != -1)
            {
                char ch = (char)value;
                switch (ch)
                {
                    case 'n':
                        // A material is added to the list when the next line matched by no other
                        // case is read, when the next material starts, or at the end of the file.
                        if (ret == true)
                        {
                            mtlList.Add(valMtl);
                        }
                        ret = true;

                        string Mtldata = tr.ReadLine();
                        string[] MtlTemp = Mtldata.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                        // Token 1 is the material name, so a name containing spaces keeps only its
                        // first word.
                        valMtl = new MaterialData(MtlTemp[1]);
                        break;

                    // Every line starting with 'N' comes here, so an Ni line is handled the same
                    // as Ns. Token 1 is divided by 128 and stored in Opacity; for example, 64
                    // gives 0.5.
                    case 'N':
                        string[] work;
                        string NsData = tr.ReadLine();
                        work = NsData.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        valMtl.Opacity = float.Parse(work[1], CultureInfo.InvariantCulture);
                        valMtl.Opacity = valMtl.Opacity / 128.0f;
                        break;

                    case 'K':
                        {
                            string KData = tr.ReadLine();
                            // The second character picks Ka, Kd or Ks, and each fills the first
                            // three entries of the matching array.
                            switch (KData[1])
                            {
                                case 'a':
                                    ParseFloats(KData, ref valMtl.AmbientColor);
                                    break;

                                case 'd':
                                    ParseFloats(KData, ref valMtl.DiffuseColor);
                                    break;

                                case 's':
                                    ParseFloats(KData, ref valMtl.SpecularColor);
                                    break;

                                default:
                                    break;
                            }
                        }
                        break;

                    case 'm':
                        {
                            string mapData = tr.ReadLine();
                            string[] mapDatas = mapData.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                            // The keyword match ignores case. The last token is taken as the file
                            // name, so options written before it are skipped, and a name
                            // containing spaces keeps only its last word.
                            switch (mapDatas[0].ToLower())
                            {
                                case "map_kd":
                                case "map_ka":
                                    string str = mapDatas[mapDatas.Length-1];
                                    string texturestr = str.Trim(new char[] { '\t', '\"', '\\' });
                                    bool found = false;
                                    // A texture already loaded under the same name is reused by
                                    // reference, even one loaded for an earlier material.
                                    foreach (Texture texturedata in texList)
                                    {
                                        if (texturedata.Name == texturestr)
                                        {
                                            valMtl.DiffuseTexture = texturedata;
                                            found = true;
                                            break;
                                        }
                                    }

                                    if (found == false)
                                    {
                                        // The image path is relative to the MTL file's folder. If
                                        // the image file is absent, the material keeps the Texture
                                        // its constructor made.
                                        string stringPath = System.IO.Path.GetDirectoryName(fileName);
                                        string filePath = stringPath + "\\" + texturestr;

                                        if (File.Exists(filePath) == false)
                                        {
                                            break;
                                        }

                                        valMtl.DiffuseTexture = new Texture();
                                        valMtl.DiffuseTexture.Name = texturestr;
                                        valMtl.DiffuseTexture.ReplaceBitmap(new Bitmap(filePath));
                                        texList.Add(valMtl.DiffuseTexture);
                                    }

                                    break;

                                default:
                                    break;
                            }
                        }
                        break;

                    default:
                        // Adds the pending material once. Because the list holds a reference, K, N
                        // and map lines read later still change that material, and the next 'n'
                        // line does not add it again.
                        if (ret == true)
                        {
                            int added = mtlList.Add(valMtl);
                            ret = false;
                        }
                        string readData = tr.ReadLine();
                        break;
                }
            }
            // Adds the last material when no other line followed it.
            if (ret == true)
            {
                mtlList.Add(valMtl);
            }
            tr.Close();
        }

        /// <summary>
        /// Reads the three color values of a material line
        /// </summary>
        /// <param name="fileData">The material line</param>
        /// <param name="value">Receives the color values</param>
        internal static void ParseFloats(string fileData, ref float[] value)
        {
            string[] work;
            String wk = fileData;
            work = wk.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // Tokens 1 to 3 are parsed with the invariant culture, so '.' is the decimal mark
            // whatever the system locale. The fourth array entry is not touched, and a line with
            // fewer than three values throws IndexOutOfRangeException.
            value[0] = float.Parse(work[1], CultureInfo.InvariantCulture);
            value[1] = float.Parse(work[2], CultureInfo.InvariantCulture);
            value[2] = float.Parse(work[3], CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Loads vertex information for file
        /// </summary>
        /// <param name="a">The mesh that receives the vertex</param>
        /// <param name="value">The vertex line</param>
        internal static void AddVertexLine(PolyfaceMeshWithTexture a, string value)
        {
            string[] work = value.Split(new char[] { ' ' },
                                        StringSplitOptions.RemoveEmptyEntries);

            // Tokens 1 to 3 become x, y and z, and a fourth value is ignored.
            float _x = float.Parse(work[1], CultureInfo.InvariantCulture);
            float _y = float.Parse(work[2], CultureInfo.InvariantCulture);
            float _z = float.Parse(work[3], CultureInfo.InvariantCulture);

            a.AddVertex(new Fenrivia.Graphics3D.Base.Vector3(_x, _y, _z));
        }

        /// <summary>
        /// Loads texture coordinate information for the mesh
        /// </summary>
        /// <param name="a">The mesh that receives the texture coordinate</param>
        /// <param name="value">The texture coordinate line</param>
        internal static void AddTexCoordLine(PolyfaceMeshWithTexture a, string value)
        {
            string[] vs = value.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // Only u and v are read, and a third value is ignored.
            float _x = float.Parse(vs[1], CultureInfo.InvariantCulture);
            float _y = float.Parse(vs[2], CultureInfo.InvariantCulture);

            int ret = a.AddVertTexCoord(_x, _y);
        }
    }
}
