using System;
using System.ComponentModel;
using System.IO;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Professional.Display;

namespace Fenrivia.Graphics3D.Entities
{
    /// <summary>
    /// Polyface mesh drawn with a texture. The texture coordinates are kept in their own list;
    /// each face lists, per corner, the texture coordinate it uses.
    /// </summary>
    /// <remarks>
    /// Without a texture shown it draws as a <see cref="PolyfaceMeshWithSingleColor"/>.
    /// </remarks>
    public class PolyfaceMeshWithTexture : PolyfaceMeshWithSingleColor
    {
        internal const uint TextureFormatVersion = 0x0;

        internal DisplayPolygonsWithTexture textureDisplay;
        internal bool textureVisible;
        /// <summary>
        /// For each face, the index in textureCoord of the coordinate of each corner
        /// </summary>
        internal DArray<int[]> tcIndices;

        /// <summary>
        /// Default constructor
        /// </summary>
        public PolyfaceMeshWithTexture()
        {
            textureCoord = new DArray<Vector2f>();
            tcIndices = new DArray<int[]>();
            textureVisible = false;
            textureDisplay = new DisplayPolygonsWithTexture();
            textureDisplay.PolygonAttribute = faceAttribute;
            AddChild(textureDisplay);
        }

        #region Public methods
        /// <summary>
        /// Adds a texture coordinate and returns its index
        /// </summary>
        public int AddVertTexCoord(float s, float t)
        {
            textureCoord.Add(new Vector2f(s, t));
            return textureCoord.Count - 1;
        }

        /// <summary>
        /// Adds a face; until SetTexture2dCoord is called its corners use the texture coordinates
        /// with the indices of their vertices.
        /// </summary>
        public override void AddPolyface(int[] vertexIndices)
        {
            base.AddPolyface(vertexIndices);
            tcIndices.Add((int[])vertexIndices.Clone());
        }

        /// <summary>
        /// Sets the texture coordinate indices of the corners of a face
        /// </summary>
        public void SetTexture2dCoord(int face, int[] textureIndices)
        {
            while (tcIndices.Count <= face)
                tcIndices.Add(new int[0]);
            tcIndices.Array[face] = (int[])textureIndices.Clone();
            NeedsUpdate = true;
        }

        /// <summary>
        /// Sets the texture
        /// </summary>
        public void SetTexture(Texture texture)
        {
            textureDisplay.SetTexture(texture);
            TriggersUpdateViewEvent();
        }

        /// <summary>
        /// Gets the texture
        /// </summary>
        public Texture GetTexture()
        {
            return textureDisplay.GetTexture();
        }

        /// <summary>
        /// Regenerates the display of current instance
        /// </summary>
        public override void UpdateView(Viewport viewer)
        {
            base.UpdateView(viewer);
            if (!textureVisible)
                return;

            // The faces go to the textured display instead of the single-colour one.
            displayPolygons.Clear();
            textureDisplay.Clear();
            textureDisplay.SmoothShade = lightModel == LightingModel.SMOOTH;
            for (int i = 0; i < nFace; i++)
            {
                int[] v = faceArray.Array[i];
                int[] t = i < tcIndices.Count ? tcIndices.Array[i] : new int[0];
                for (int j = 0; j < v.Length; j++)
                {
                    Vector2f tc = new Vector2f();
                    if (j < t.Length && t[j] >= 0 && t[j] < textureCoord.Count)
                        tc = textureCoord.Array[t[j]];
                    textureDisplay.AddVertex(vertexArray.Array[v[j]], myNorm[allNormIndex[i, j]], tc.X, tc.Y, Color);
                }
                int id = textureDisplay.MarkObject();
                objectTable.Add(i);
            }
        }

        public override void Copy(IObject source)
        {
            base.Copy(source);
            PolyfaceMeshWithTexture src = source as PolyfaceMeshWithTexture;
            if (src == null)
                return;
            textureVisible = src.textureVisible;
            tcIndices.Clear();
            for (int i = 0; i < src.tcIndices.Count; i++)
                tcIndices.Add((int[])src.tcIndices.Array[i].Clone());
            textureDisplay.SetTexture(src.GetTexture());
        }

        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            SaveBlock sb = new SaveBlock(bw, TextureFormatVersion, version);
            bw.Write(textureVisible);
            bw.Write(tcIndices.Count);
            for (int i = 0; i < tcIndices.Count; i++)
            {
                int[] t = tcIndices.Array[i];
                bw.Write(t.Length);
                foreach (int k in t)
                    bw.Write(k);
            }
            GetTexture().Save(bw);
            sb.SaveFooter(bw);
        }

        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            RestoreBlock rb = new RestoreBlock(br, TextureFormatVersion, version);
            textureVisible = br.ReadBoolean();
            tcIndices.Clear();
            int n = br.ReadInt32();
            for (int i = 0; i < n; i++)
            {
                int[] t = new int[br.ReadInt32()];
                for (int k = 0; k < t.Length; k++)
                    t[k] = br.ReadInt32();
                tcIndices.Add(t);
            }
            Texture texture = new Texture();
            texture.Restore(br);
            textureDisplay.SetTexture(texture);
            rb.RestoreFooter(br);
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Gets the number of texture coordinates
        /// </summary>
        [Description("The count of texture coordinates of current instance")]
        public int nTextCoord
        {
            get { return textureCoord.Count; }
        }

        /// <summary>
        /// Indicates whether the texture is shown or not
        /// </summary>
        [Category("Visibility"), Description("Indicates whether texture is visiable or not ")]
        public bool ShowTexture
        {
            get { return textureVisible; }
            set
            {
                if (textureVisible == value)
                    return;
                textureVisible = value;
                TriggersUpdateViewEvent();
            }
        }

        #endregion
    }
}
