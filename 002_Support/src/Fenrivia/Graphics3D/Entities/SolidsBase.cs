using System;
using System.IO;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Professional.Display;

namespace Fenrivia.Graphics3D.Entities
{
    /// <summary>
    /// Base of the solids: a vertex list cut into faces, and the faces grouped into solids. Both
    /// cuts are kept as exclusive end indices, as in <see cref="PolygonsBase"/>.
    /// </summary>
    public class SolidsBase : Entity
    {
        internal const uint SolidsBaseVersion = 0;

        /// <summary>
        /// The vertices of all faces, face after face
        /// </summary>
        internal DArray<Vector3> vertices;
        /// <summary>
        /// The exclusive end vertex index of each face
        /// </summary>
        internal DArray<int> objectEnds;
        /// <summary>
        /// The exclusive end face index of each solid
        /// </summary>
        internal DArray<int> solidEnds;
        /// <summary>
        /// The display that the derived class fills with the faces
        /// </summary>
        internal DisplayBasePolygons faceDisplay;

        public SolidsBase()
        {
            vertices = new DArray<Vector3>();
            objectEnds = new DArray<int>();
            solidEnds = new DArray<int>();
        }

        /// <summary>
        /// The first face of a solid
        /// </summary>
        internal int GetSolidStart(int solid)
        {
            return solid > 0 ? solidEnds.Array[solid - 1] : 0;
        }

        /// <summary>
        /// The last face of a solid
        /// </summary>
        internal int GetSolidEnd(int solid)
        {
            return solidEnds.Array[solid] - 1;
        }

        /// <summary>
        /// The first vertex of a face
        /// </summary>
        internal int GetObjectStart(int face)
        {
            return face > 0 ? objectEnds.Array[face - 1] : 0;
        }

        /// <summary>
        /// The last vertex of a face
        /// </summary>
        internal int GetObjectEnd(int face)
        {
            return objectEnds.Array[face] - 1;
        }

        /// <summary>
        /// Empties the display; the derived class then adds the faces.
        /// </summary>
        public override void UpdateView(Viewport viewer)
        {
            base.UpdateView(viewer);
            ClearChildren();
        }

        public override void Clear()
        {
            base.Clear();
            vertices.Clear();
            objectEnds.Clear();
            solidEnds.Clear();
        }

        public override void Copy(IObject source)
        {
            base.Copy(source);
            SolidsBase src = source as SolidsBase;
            if (src == null)
                return;
            vertices.Copy(src.vertices);
            objectEnds.Copy(src.objectEnds);
            solidEnds.Copy(src.solidEnds);
        }

        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            SaveBlock sb = new SaveBlock(bw, SolidsBaseVersion, "SolidsBase");
            SavePoints(vertices, bw);
            bw.Write(objectEnds.Count);
            for (int i = 0; i < objectEnds.Count; i++)
                bw.Write(objectEnds.Array[i]);
            bw.Write(solidEnds.Count);
            for (int i = 0; i < solidEnds.Count; i++)
                bw.Write(solidEnds.Array[i]);
            sb.SaveFooter(bw);
        }

        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            RestoreBlock rb = new RestoreBlock(br, SolidsBaseVersion, "SolidsBase");
            RestorePoints(vertices, br);
            objectEnds.Clear();
            int n = br.ReadInt32();
            for (int i = 0; i < n; i++)
                objectEnds.Add(br.ReadInt32());
            solidEnds.Clear();
            n = br.ReadInt32();
            for (int i = 0; i < n; i++)
                solidEnds.Add(br.ReadInt32());
            rb.RestoreFooter(br);
            NeedsUpdate = true;
        }
    }
}
