/*
 * Reads 3D Studio binary chunk files into arrays of IEntity meshes, resolving per-face materials
 * and loading diffuse textures from disk. Every chunk starts with a two-byte id and a four-byte
 * length that counts from the start of its header, so any parser can skip a chunk by seeking to
 * its start plus that length. Read drives a recursive descent: the main chunk goes to
 * ParseTopLevelChunks, the editor chunk goes to ParseEditorChunks, which splits into material
 * blocks and named objects, and each triangle mesh is built by ParseTriMeshChunks. Materials
 * collect in a list shared through these calls, and face-material chunks search it by name. The
 * static BaseDirectory, set by Read, locates texture files. ParseEntities is a separate flat
 * scanner over the same ids.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Entities;
using Fenrivia.Graphics3D.Interfaces;
using Support;

namespace Fenrivia.Graphics3D.IO
{
    public partial class Max3DSImporter
    {
        /// <summary>
        /// The switch cases that use an id decide what it yields, not the constant's name. For
        /// example, MaterialChunkId is read as a material name, and KeyframeChunkId opens a
        /// material block in ParseEditorChunks.
        /// </summary>
        internal const ushort MainChunkId = 0x4D4D;
        internal const ushort TexVertsChunkId = 0x4140;
        internal const ushort PercentChunkId = 0xC23D;
        internal const ushort VersionChunkId = 0x0002;
        internal const ushort EditChunkId = 0x3D3D;
        internal const ushort MeshVersionChunkId = 0x3D3E;
        internal const ushort KeyframeChunkId = 0xAFFF;
        internal const ushort MasterScaleChunkId = 0x0100;
        internal const ushort NamedObjectChunkId = 0x4000;
        internal const ushort MaterialChunkId = 0xA000;
        internal const ushort MaterialNameChunkId = 0xA010;
        internal const ushort AmbientColorChunkId = 0xA020;
        internal const ushort DiffuseColorChunkId = 0xA030;
        internal const ushort SpecularColorChunkId = 0xA040;
        internal const ushort ShininessChunkId = 0xA050;
        internal const ushort TextureMapChunkId = 0xA100;
        internal const ushort TriMeshChunkId = 0x4100;
        internal const ushort VertexListChunkId = 0x4110;
        internal const ushort FaceListChunkId = 0x4120;
        internal const ushort FaceMaterialChunkId = 0x4130;
        internal const ushort SmoothGroupChunkId = 0x4150;
        internal const ushort TransformChunkId = 0x4160;
        internal const ushort ColorFloatChunkId = 0x0011;
        internal const ushort ColorByteChunkId = 0x0012;
        internal const ushort LinearColorChunkId = 0x0010;
        internal const ushort IntensityChunkId = 0x0030;
        internal const ushort IntensityPercentChunkId = 0x0031;
        internal const ushort LightChunkId = 0x4600;
        internal const ushort CameraChunkId = 0x4700;
        internal const ushort KeyframeMeshChunkId = 0xB000;
        internal const ushort KeyframeObjectChunkId = 0xB00A;
        internal const ushort KeyframeNodeHeaderChunkId = 0xB008;
        internal const ushort KeyframeCurrentTimeChunkId = 0xB002;
        internal const ushort KeyframePivotChunkId = 0xB030;
        internal const ushort KeyframePositionChunkId = 0xB010;
        internal const ushort KeyframeRotationChunkId = 0xB013;
        internal const ushort KeyframeScaleChunkId = 0xB020;
        internal const ushort KeyframeObjectHideChunkId = 0xB021;
        internal const ushort KeyframeObjectMorphChunkId = 0xB022;
        internal const ushort ReflectionMapChunkId = 0xA200;
        internal const ushort BumpMapChunkId = 0xA300;
        internal const ushort MapNameChunkId = 0xA354;
        internal const ushort MapUScaleChunkId = 0xA356;
        internal const ushort MapVScaleChunkId = 0xA358;
        internal const ushort MapUOffsetChunkId = 0xA35A;
        internal const ushort MapVOffsetChunkId = 0xA35C;
        internal const int ChunkHeaderSize = 256;

        /// <summary>
        /// Holds the directory of the last file passed to Read. ApplyMaterialTexture joins texture
        /// names to it, so it must be set before meshes are parsed, and it keeps its value between
        /// calls.
        /// </summary>
        internal static string BaseDirectory = "";

        #region Private Methods
        /// <summary>
        /// Scans the file as a flat run of chunk headers and never tracks nesting. Container ids
        /// fall through, so their children are read next, and unknown chunks are skipped. Data
        /// chunks attach to the newest mesh or material. A vertex, face, texture-coordinate or
        /// face-material chunk seen before any NamedObjectChunkId indexes an empty list and throws.
        /// The same happens to MaterialChunkId or BumpMapChunkId seen before a KeyframeChunkId.
        /// </summary>
        internal static IEntity[] ParseEntities(string file)
        {
            List<IEntity> objects = new List<IEntity>();
            List<MaterialData> materials = new List<MaterialData>();

            // The using block disposes the reader and its file stream even when parsing throws
            // part way.
            using (BinaryReader reader = new BinaryReader(File.Open(file, FileMode.Open, FileAccess.Read)))
            {
                long fileEnd = reader.BaseStream.Length;

                while (reader.BaseStream.Position < fileEnd)
                {
                    ushort chunkID = reader.ReadUInt16();
                    uint chunkLength = reader.ReadUInt32();

                    switch (chunkID)
                    {
                        // Container chunks hold only children, so breaking here leaves the stream
                        // at the first child header.
                        case EditChunkId:
                        case TriMeshChunkId:
                        case MainChunkId:
                        case ReflectionMapChunkId:
                            break;
                        case NamedObjectChunkId:
                            {
                                // Each named object becomes a TriMeshWithTexture with texture
                                // display off. It is the target of every following vertex, face,
                                // coordinate and face-material chunk until the next named object.
                                TriMeshWithTexture mesh = new TriMeshWithTexture();
                                mesh.ShowTexture = false;
                                mesh.Name = readString(reader);
                                objects.Add(mesh);
                            }
                            break;
                        case VertexListChunkId:
                            {
                                ushort num_vertices = reader.ReadUInt16();
                                TriMeshWithTexture mesh = (TriMeshWithTexture)objects[objects.Count - 1];
                                for (int i = 0; i < num_vertices; i++)
                                {
                                    Vector3f v = new Vector3f();
                                    v.Restore(reader);
                                    mesh.AddVertex(v.ToDouble());
                                }
                            }
                            break;
                        case FaceListChunkId:
                            {
                                ushort num_faces = reader.ReadUInt16();
                                TriMeshWithTexture mesh = (TriMeshWithTexture)objects[objects.Count - 1];
                                for (int i = 0; i < num_faces; i++)
                                {
                                    mesh.AddTriangle(
                                        reader.ReadUInt16(),
                                        reader.ReadUInt16(),
                                        reader.ReadUInt16());
                                    // Each face record is four ushorts. This fourth one is read
                                    // only so the next record starts at the right offset.
                                    ushort edgeFlags = reader.ReadUInt16();
                                }
                            }
                            break;
                        case FaceMaterialChunkId:
                            {
                                // Looks for the first material with an equal name. On a match, the
                                // inner loop consumes the face ids and leaves numFaces at -1, so
                                // the trailing loop reads nothing. Example: numFaces 3 reads three
                                // ids and ends at -1. With no match, the trailing loop consumes
                                // the ids instead, keeping the stream aligned either way.
                                string name = readString(reader);
                                short numFaces = reader.ReadInt16();
                                TriMeshWithTexture mesh = (TriMeshWithTexture)objects[objects.Count - 1];

                                for (int i = 0; i < materials.Count; i++)
                                {
                                    Color col = Color.FromArgb(
                                        (int)(materials[i].AmbientColor[0] * 255.0f),
                                        (int)(materials[i].AmbientColor[1] * 255.0f),
                                        (int)(materials[i].AmbientColor[2] * 255.0f));

                                    if (materials[i].Name != name)
                                        continue;

                                    while (numFaces-- > 0)
                                    {
                                        short faceID = reader.ReadInt16();
                                    }

                                    if (materials[i].DiffuseTexture.Name != null &&
                                        materials[i].DiffuseTexture.Name.Length > 0)
                                    {
                                        // The texture path is resolved against the directory of
                                        // the scanned file, not BaseDirectory. A missing texture
                                        // file leaves the mesh untextured without error.
                                        string texFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(file)), materials[i].DiffuseTexture.Name);
                                        if (File.Exists(texFile))
                                        {
                                            materials[i].DiffuseTexture.Bitmap = new Bitmap(texFile);
                                            mesh.SetTexture(materials[i].DiffuseTexture);
                                        }
                                    }
                                    break;
                                }

                                while (numFaces-- > 0)
                                {
                                    reader.ReadInt16();
                                }
                            }
                            break;
                        case TexVertsChunkId:
                            {
                                // One pair of floats is stored per index i, passed to
                                // SetTexture2dCoord in file order.
                                int num_tex = reader.ReadUInt16();
                                TriMeshWithTexture mesh = (TriMeshWithTexture)objects[objects.Count - 1];
                                for (int i = 0; i < num_tex; i++)
                                {
                                    mesh.SetTexture2dCoord(
                                        i,
                                        reader.ReadSingle(),
                                        reader.ReadSingle());
                                }
                            }
                            break;
                        case KeyframeChunkId:
                            {
                                // This id opens a new material with an empty name. The
                                // MaterialChunkId and BumpMapChunkId chunks that follow fill in
                                // this newest entry.
                                MaterialData matEntry = new MaterialData("");
                                materials.Add(matEntry);
                            }
                            break;
                        case MaterialChunkId:
                            {
                                // the material for the mesh object
                                MaterialData m = materials[materials.Count - 1];
                                m.Name = readString(reader);
                            }
                            break;
                        case BumpMapChunkId:
                            {
                                MaterialData m = materials[materials.Count - 1];
                                m.DiffuseTexture.Name = readString(reader);
                            }
                            break;
                        default:
                            {
                                // Skips the chunk body. The length includes the six header bytes
                                // already read, so a chunk of length 20 leaves 14 bytes to
                                // consume.
                                byte[] buff = new byte[chunkLength - 6];
                                int len = reader.Read(buff, 0, (int)chunkLength - 6);
                            }
                            break;
                    }
                }
            }

            return objects.ToArray();
        }
        /// <summary>
        /// Returns null without parsing in four cases: GraphicsControl.xfy() or
        /// GraphicsControl.xfu() returns false, the file does not exist (after a message box naming
        /// it), or the first chunk id is not MainChunkId. Otherwise it returns the meshes found,
        /// which may be an empty array.
        /// </summary>
        public static IEntity[] Read(string fileName)
        {
            if (false == GraphicsControl.xfy())
            {
                return null;
            }

            List<IEntity> objects = new List<IEntity>();
            List<MaterialData> materials = new List<MaterialData>();

            if (false == File.Exists(fileName))
            {
                DialogResult dr = MessageBox.Show(fileName + " not found");
                return null;
            }
            FileInfo fileInfo = new FileInfo(fileName);
            // The shared BaseDirectory is set before parsing so that ApplyMaterialTexture can
            // build texture paths from it.
            BaseDirectory = fileInfo.DirectoryName;
            BinaryReader reader = new BinaryReader(File.Open(fileName, FileMode.Open, FileAccess.Read));

            // Once the reader is open, the finally block disposes it on every path, including the
            // early null returns inside the try.
            try
            {
                long filePos = reader.BaseStream.Position;
                long fileEnd = reader.BaseStream.Length;

                if (false == GraphicsControl.xfu())
                {
                    return null;
                }
                // IsValid3DSFile puts the position back where it found it, so the loop below reads
                // the main header itself.
                if (false == IsValid3DSFile(reader))
                {
                    return null;
                }

                // Each pass reads one top-level header at filePos. After either case the stream
                // sits at the next sibling, and filePos is refreshed from it. Example: on
                // well-formed input, a main chunk at offset 0 with length 5000 is fully parsed,
                // leaving the position at 5000.
                while (filePos < fileEnd)
                {
                    ChunkHeader chunk = new ChunkHeader();
                    chunk.ChunkId = reader.ReadUInt16();
                    chunk.ChunkLength = reader.ReadUInt32();
                    switch (chunk.ChunkId)
                    {
                        case MainChunkId:
                            ParseTopLevelChunks(objects, materials, fileEnd, filePos, chunk.ChunkLength, reader);
                            break;
                        default:
                            reader.BaseStream.Seek(filePos + chunk.ChunkLength, SeekOrigin.Begin);
                            break;
                    }
                    filePos = reader.BaseStream.Position;
                }
            }
            finally
            {
                if (null != reader)
                {
                    reader.Dispose();
                }
            }

            return objects.ToArray();
        }
        /// <summary>
        /// Peeks the first two bytes, then seeks back to where it started, so the caller's position
        /// is unchanged. It returns true only when that id equals MainChunkId.
        /// </summary>
        internal static bool IsValid3DSFile(BinaryReader reader)
        {
            ChunkHeader chunk = new ChunkHeader();
            long pos = reader.BaseStream.Position;
            chunk.ChunkId = reader.ReadUInt16();
            // restore the position back to 0
            long seek = reader.BaseStream.Seek(pos, SeekOrigin.Begin);
            return (chunk.ChunkId == MainChunkId);
        }
        /// <summary>
        /// Walks the children of the main chunk, which spans filePos to filePos + chunkLength. On
        /// entry, filePos is the main header and the stream is just past it. Each child handed on
        /// receives currentPos, the start of its own header, which every nested parser uses as the
        /// base for its end bound and its skip seeks.
        /// </summary>
        internal static void ParseTopLevelChunks(List<IEntity> objects, List<MaterialData> materials, long fileEnd, long filePos, long chunkLength, BinaryReader reader)
        {
            long currentPos = reader.BaseStream.Position;
            ChunkHeader chunk = new ChunkHeader();

            while (currentPos < filePos + chunkLength)
            {
                chunk.ChunkId = reader.ReadUInt16();
                chunk.ChunkLength = reader.ReadUInt32();
                switch (chunk.ChunkId)
                {
                    case VersionChunkId:
                        uint version = reader.ReadUInt32();
                        break;
                    case EditChunkId:
                        ParseEditorChunks(objects, materials, fileEnd, currentPos, chunk.ChunkLength, reader);
                        break;
                    // This case consumes only the name, and KeyframeMeshChunkId consumes nothing.
                    // The stream is then left at their first child, so those children are read
                    // here as if they were siblings.
                    case NamedObjectChunkId:
                        string str = readString(reader);
                        break;
                    case KeyframeMeshChunkId:
                        break;
                    default:
                        reader.BaseStream.Seek(currentPos + chunk.ChunkLength, SeekOrigin.Begin);
                        break;
                }
                currentPos = reader.BaseStream.Position;
            }
        }
        /// <summary>
        /// Reads the object name, then scans the object's children. Each TriMeshChunkId child
        /// becomes one mesh carrying this name, and every other child is skipped by its length.
        /// </summary>
        internal static void ParseNamedObject(List<IEntity> objects, List<MaterialData> materials, long fileEnd, long filePos, long chunkLength, BinaryReader reader)
        {
            string name = readString(reader);
            ChunkHeader chunk = new ChunkHeader();
            long currentPos = reader.BaseStream.Position;

            while (currentPos < filePos + chunkLength)
            {
                ReadChunkHeader(reader, ref chunk);

                switch (chunk.ChunkId)
                {
                    case TriMeshChunkId:
                        ParseTriMeshChunks(objects, materials, fileEnd, reader, currentPos, chunk.ChunkLength, name);
                        break;
                    default:
                        reader.BaseStream.Seek(currentPos + chunk.ChunkLength, SeekOrigin.Begin);
                        break;
                }
                currentPos = reader.BaseStream.Position;
            }
        }
        /// <summary>
        /// Dispatches the editor chunk's children. A material block (id KeyframeChunkId) is
        /// appended to materials when it is met. A mesh's face-material lookup therefore finds only
        /// materials that appear earlier in the file.
        /// </summary>
        internal static void ParseEditorChunks(List<IEntity> objects, List<MaterialData> materials, long fileEnd, long filePos, long chunkLength, BinaryReader reader)
        {
            long currentPos = reader.BaseStream.Position;
            ChunkHeader chunk = new ChunkHeader();

            while (currentPos < filePos + chunkLength)
            {
                ReadChunkHeader(reader, ref chunk);

                switch (chunk.ChunkId)
                {
                    case MasterScaleChunkId:
                        // The scale and version values are read only to move the stream past them.
                        float scale = reader.ReadSingle();
                        break;
                    case MeshVersionChunkId: // the mesh version
                        uint version = reader.ReadUInt32();
                        break;
                    case NamedObjectChunkId:
                        ParseNamedObject(objects, materials, fileEnd, currentPos, chunk.ChunkLength, reader);
                        break;
                    case KeyframeChunkId:
                        ParseMaterialChunks(materials, fileEnd, currentPos, chunk.ChunkLength, reader);
                        break;
                    default:
                        reader.BaseStream.Seek(currentPos + chunk.ChunkLength, SeekOrigin.Begin);
                        break;
                }
                currentPos = reader.BaseStream.Position;
            }
        }
        /// <summary>
        /// Builds one TriMeshWithMultiTexture from its vertex, face, texture-coordinate and
        /// face-material children. It names the mesh and appends it to objects only after the whole
        /// chunk is consumed, so an exception midway adds no partial mesh. num is reused as the
        /// count for each list chunk.
        /// </summary>
        internal static void ParseTriMeshChunks(List<IEntity> objects, List<MaterialData> materials, long fileEnd, BinaryReader reader, long filePos, long chunkLength, string name)
        {
            ChunkHeader chunk = new ChunkHeader();
            long currentPos = reader.BaseStream.Position;
            ushort num = 0;
            TriMeshWithMultiTexture mesh = new TriMeshWithMultiTexture();

            while (currentPos < filePos + chunkLength)
            {
                ReadChunkHeader(reader, ref chunk);

                switch (chunk.ChunkId)
                {
                    case VertexListChunkId:
                        num = reader.ReadUInt16();
                        for (int i = 0; i < num; i++)
                        {
                            Vector3f v = new Vector3f();
                            v.Restore(reader);
                            mesh.AddVertex(v.ToDouble());
                        }
                        break;
                    case FaceListChunkId:
                        num = reader.ReadUInt16();
                        for (int i = 0; i < num; i++)
                        {
                            mesh.AddTriangle(
                                reader.ReadUInt16(),
                                reader.ReadUInt16(),
                                reader.ReadUInt16());
                            ushort edgeFlags = reader.ReadUInt16();
                        }
                        break;
                    case TexVertsChunkId:
                        num = reader.ReadUInt16();
                        for (int i = 0; i < num; i++)
                        {
                            mesh.SetTexture2dCoord(
                                i,
                                reader.ReadSingle(),
                                reader.ReadSingle());
                        }
                        break;
                    case FaceMaterialChunkId:
                        ApplyMaterialTexture(mesh, materials, fileEnd, reader);
                        break;
                    default:
                        reader.BaseStream.Seek(currentPos + chunk.ChunkLength, SeekOrigin.Begin);
                        break;
                }
                currentPos = reader.BaseStream.Position;
            }
            mesh.Name = name;
            objects.Add(mesh);
        }
        /// <summary>
        /// Reads a material name, a face count and that many face indices, then gives each face
        /// either a texture id or a flat color. The first material with an equal name wins, and
        /// with no match every listed face turns gray. The color scales each ambient component by
        /// 255 and truncates, so 0.5 becomes 127 and 1.0 becomes 255.
        /// </summary>
        internal static void ApplyMaterialTexture(TriMeshWithMultiTexture mesh, List<MaterialData> materials, long fileEnd, BinaryReader reader)
        {
            string matName = readString(reader);
            MaterialData material = null;
            foreach (MaterialData entry in materials)
            {
                if (entry.Name == matName)
                {
                    material = entry;
                    break;
                }
            }

            Color col = Color.Gray;

            if (null != material)
            {
                col = Color.FromArgb(
                    (int)(material.AmbientColor[0] * 255.0f),
                    (int)(material.AmbientColor[1] * 255.0f),
                    (int)(material.AmbientColor[2] * 255.0f));
            }

            bool useTexture = false;
            int texID = -1;

            if (null != material)
            {
                if (null != material.DiffuseTexture.Name)
                {
                    if (material.DiffuseTexture.Name.Length > 0)
                    {
                        // The path joins BaseDirectory and the texture name with a backslash. When
                        // that file is absent, the faces fall back to the ambient color and
                        // ShowTexture is left as it was.
                        string file = BaseDirectory + "\\" + material.DiffuseTexture.Name;
                        if (File.Exists(file))
                        {
                            // Each face-material chunk that names an existing texture file loads a
                            // fresh Bitmap. It adds the texture to the mesh and uses the id
                            // AddTexture returns.
                            material.DiffuseTexture.Bitmap = new Bitmap(file);
                            texID = mesh.AddTexture(material.DiffuseTexture);

                            useTexture = true;
                            mesh.ShowTexture = true;
                        }
                    }
                }
            }

            ushort numFaces;

            // The test uses the value before the decrement, so exactly numFaces indices are read;
            // for example, 3 reads three. The final decrement wraps the ushort to 65535 after the
            // loop is already done.
            numFaces = reader.ReadUInt16();
            while (numFaces-- > 0)
            {
                ushort faceNum = reader.ReadUInt16();

                if (useTexture)
                {
                    mesh.SetFaceTextureID(faceNum, texID);
                }
                else
                {
                    mesh.SetColorAt(faceNum, col);
                }
            }
        }
        /// <summary>
        /// Parses one material block into a new MaterialData and appends it only after the whole
        /// block is read. r, g and b start at 0.9, and val starts at 0. All four are shared across
        /// subchunks. ReadColor and ReadPercentage leave them untouched when the nested format is
        /// unrecognized, so the field then receives the previous color or value read in this block.
        /// </summary>
        internal static void ParseMaterialChunks(List<MaterialData> materials, long fileEnd, long filePos, long chunkLength, BinaryReader reader)
        {
            long currentPos = reader.BaseStream.Position;
            ChunkHeader chunk = new ChunkHeader();
            float r = 0.9f;
            float g = 0.9f;
            float b = 0.9f;
            float val = 0.0f;

            MaterialData material = new MaterialData("");

            while (currentPos < filePos + chunkLength)
            {
                ReadChunkHeader(reader, ref chunk);

                switch (chunk.ChunkId)
                {
                    case MaterialChunkId:
                        material.Name = readString(reader);
                        break;
                    case MaterialNameChunkId:
                        ReadColor(reader, ref r, ref g, ref b);
                        material.DiffuseColor[0] = r;
                        material.DiffuseColor[1] = g;
                        material.DiffuseColor[2] = b;
                        break;
                    case AmbientColorChunkId:
                        ReadColor(reader, ref r, ref g, ref b);
                        material.AmbientColor[0] = r;
                        material.AmbientColor[1] = g;
                        material.AmbientColor[2] = b;
                        break;
                    case DiffuseColorChunkId:
                        ReadColor(reader, ref r, ref g, ref b);
                        material.SpecularColor[0] = r;
                        material.SpecularColor[1] = g;
                        material.SpecularColor[2] = b;
                        break;
                    case SpecularColorChunkId:
                        ReadPercentage(reader, ref val);
                        // The percentage is divided by 100 here, so 25 gives an opacity of 0.25.
                        // Shininess below divides by 255 instead, so 51 gives 0.2.
                        material.Opacity = (float)val / 100.0f;
                        break;
                    case ShininessChunkId:
                        ReadPercentage(reader, ref val);
                        material.Shininess = (float)val / 255.0f;
                        break;
                    case ReflectionMapChunkId:
                        ParseTextureMap(material, fileEnd, currentPos, chunk.ChunkLength, reader);
                        break;
                    default:
                        reader.BaseStream.Seek(currentPos + chunk.ChunkLength, SeekOrigin.Begin);
                        break;
                }
                currentPos = reader.BaseStream.Position;
            }

            materials.Add(material);
        }
        /// <summary>
        /// Handles subchunks the same way as ParseMaterialChunks, but writes into the caller's
        /// material and appends nothing to any list. Where the material ends up is left to the
        /// caller.
        /// </summary>
        internal static void ParseMaterialProperties(MaterialData material, long fileEnd, long filePos, long chunkLength, BinaryReader reader)
        {
            long currentPos = reader.BaseStream.Position;
            ChunkHeader chunk = new ChunkHeader();
            float r = 0.9f;
            float g = 0.9f;
            float b = 0.9f;
            float val = 0.0f;

            while (currentPos < filePos + chunkLength)
            {
                ReadChunkHeader(reader, ref chunk);

                switch (chunk.ChunkId)
                {
                    case MaterialChunkId:
                        material.Name = readString(reader);
                        break;
                    case MaterialNameChunkId:
                        ReadColor(reader, ref r, ref g, ref b);
                        material.DiffuseColor[0] = r;
                        material.DiffuseColor[1] = g;
                        material.DiffuseColor[2] = b;
                        break;
                    case AmbientColorChunkId:
                        ReadColor(reader, ref r, ref g, ref b);
                        material.AmbientColor[0] = r;
                        material.AmbientColor[1] = g;
                        material.AmbientColor[2] = b;
                        break;
                    case DiffuseColorChunkId:
                        ReadColor(reader, ref r, ref g, ref b);
                        material.SpecularColor[0] = r;
                        material.SpecularColor[1] = g;
                        material.SpecularColor[2] = b;
                        break;
                    case SpecularColorChunkId:
                        ReadPercentage(reader, ref val);
                        material.Opacity = (float)val / 100.0f;
                        break;
                    case ShininessChunkId:
                        ReadPercentage(reader, ref val);
                        material.Shininess = (float)val / 255.0f;
                        break;
                    case ReflectionMapChunkId:
                        ParseTextureMap(material, fileEnd, currentPos, chunk.ChunkLength, reader);
                        break;
                    default:
                        reader.BaseStream.Seek(currentPos + chunk.ChunkLength, SeekOrigin.Begin);
                        break;
                }
                currentPos = reader.BaseStream.Position;
            }
        }
        /// <summary>
        /// Reads the subchunks of a map block into material. BumpMapChunkId supplies the texture
        /// file name that ApplyMaterialTexture later loads. The two offset ids store their float
        /// negated, so 0.25 becomes -0.25.
        /// </summary>
        internal static void ParseTextureMap(MaterialData material, long fileEnd, long filePos, long chunkLength, BinaryReader reader)
        {
            long currentPos = reader.BaseStream.Position;
            ChunkHeader chunk = new ChunkHeader();

            while (currentPos < filePos + chunkLength)
            {
                ReadChunkHeader(reader, ref chunk);

                switch (chunk.ChunkId)
                {
                    case BumpMapChunkId:
                        material.DiffuseTexture.Name = readString(reader);
                        break;
                    case MapVScaleChunkId:
                        material.Reflectance = reader.ReadSingle();
                        break;
                    case MapUOffsetChunkId:
                        material.Roughness = -reader.ReadSingle();
                        break;
                    case MapNameChunkId:
                        material.Bumpiness = reader.ReadSingle();
                        break;
                    case MapUScaleChunkId:
                        material.Glossiness = reader.ReadSingle();
                        break;
                    case MapVOffsetChunkId:
                        material.Dissolve = -reader.ReadSingle();
                        break;
                    default:
                        reader.BaseStream.Seek(currentPos + chunk.ChunkLength, SeekOrigin.Begin);
                        break;
                }
                currentPos = reader.BaseStream.Position;
            }
        }
        /// <summary>
        /// Reads one nested value chunk. IntensityChunkId holds a 16-bit integer and
        /// IntensityPercentChunkId holds a float. Any other id is skipped and val keeps its prior
        /// value. For a recognized id only the value is read, so the subchunk must contain nothing
        /// else, or the next header read would start mid-data.
        /// </summary>
        internal static void ReadPercentage(BinaryReader reader, ref float val)
        {
            ChunkHeader chunk = new ChunkHeader();
            long currentPos = reader.BaseStream.Position;

            ReadChunkHeader(reader, ref chunk);

            if (chunk.ChunkId == IntensityChunkId)
            {
                val = reader.ReadInt16();
            }
            else if (chunk.ChunkId == IntensityPercentChunkId)
            {
                val = reader.ReadSingle();
            }
            else
            {
                reader.BaseStream.Seek(currentPos + chunk.ChunkLength, SeekOrigin.Begin);
            }
        }
        /// <summary>
        /// Reads one nested color chunk into r, g and b. LinearColorChunkId holds three floats.
        /// ColorFloatChunkId holds three bytes scaled into 0 to 1, so 255 gives 1.0 and 51 gives
        /// 0.2. Any other id is skipped, leaving r, g and b unchanged.
        /// </summary>
        internal static void ReadColor(BinaryReader reader, ref float r, ref float g, ref float b)
        {
            ChunkHeader chunk = new ChunkHeader();
            long currentPos = reader.BaseStream.Position;

            ReadChunkHeader(reader, ref chunk);

            switch (chunk.ChunkId)
            {
                case LinearColorChunkId:
                    r = reader.ReadSingle();
                    g = reader.ReadSingle();
                    b = reader.ReadSingle();
                    break;
                case ColorFloatChunkId:
                    r = reader.ReadByte() / 255.0f;
                    g = reader.ReadByte() / 255.0f;
                    b = reader.ReadByte() / 255.0f;
                    break;
                default:
                    reader.BaseStream.Seek(currentPos + chunk.ChunkLength, SeekOrigin.Begin);
                    break;
            }
        }
        /// <summary>
        /// Reads the six-byte header, id then length, both little-endian as BinaryReader reads
        /// them. The length covers the header itself, which is why callers seek to the header start
        /// plus the length.
        /// </summary>
        internal static void ReadChunkHeader(BinaryReader reader, ref ChunkHeader chunk)
        {
            chunk.ChunkId = reader.ReadUInt16();
            chunk.ChunkLength = reader.ReadUInt32();
        }
        #endregion

        #region Private Class Definitions
        /// <summary>
        /// A mutable holder that each scan loop refills in place, so one instance serves a whole
        /// chunk walk.
        /// </summary>
        internal class ChunkHeader
        {
            public ushort ChunkId;
            public uint ChunkLength;
        }

        internal class KeyframeSample
        {
            public float PositionX;
            public float PositionY;
            public float PositionZ;
            public float Rotation;
            public float Scale;
            public int Flags;
        }

        /// <summary>
        /// Each instance allocates SampleValues with three elements, as KeyframeObject does with
        /// KeyValues.
        /// </summary>
        internal class KeyframeNode
        {
            public float StartX;
            public float StartY;
            public float StartZ;
            public float EndX;
            public float EndY;
            public int SegmentCount;
            public float[] SampleValues = new float[3];
        }

        internal class KeyframeObject
        {
            public float ScaleX;
            public float ScaleY;
            public float ScaleZ;
            public float RotationAngle;
            public float Duration;
            public int KeyCount;
            public float Speed;
            public float[] KeyValues = new float[3];
        }
        #endregion
    }
}
