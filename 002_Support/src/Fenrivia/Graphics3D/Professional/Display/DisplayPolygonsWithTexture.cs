namespace Fenrivia.Graphics3D.Professional.Display
{
    using System;
    using System.Drawing;
    using global::Graphics3D.OpenGL;
    using Fenrivia.Graphics3D.Base;
    using Fenrivia.Graphics3D.Professional.Storage;
    /// <summary>
    /// OpenGL Visual Object Class - a polygon with data storage
    /// </summary>
    public class DisplayPolygonsWithTexture : DisplayBasePolygons
    {
        internal static int textureCount=0;
        internal Texture texture;
        internal byte alpha;
        /// <summary>
        /// Stays at its initial value until SetTexture is called.
        /// </summary>
        internal bool hasTexture=Support.Graphics3DManifestLoader.GetInt32(57297)!=0;
        /// <summary>
        /// Creates OpenGL visual with PolygonsWithTexture data storage
        /// </summary>
        public DisplayPolygonsWithTexture()
            : base()
        {
	     // Starts with colors marked for processing so alpha is applied on the first draw.
	     ColorsDirty=Support.Graphics3DManifestLoader.GetInt32(57301)!=0;
	     alpha=(byte)Support.Graphics3DManifestLoader.GetInt32(57305);
            texture = new Texture();
            SetFlags((ushort)Support.Graphics3DManifestLoader.GetInt32(57309));
        }
        /// <summary>
        /// Adds a vertex that will be assigned as polygon
        /// </summary>
        /// <param name="pos">Vertex position</param>
        /// <param name="s">X texture position (0-1)</param>
        /// <param name="t">Y texture position (0-1)</param>
        public virtual void AddVertex(Vector3 pos, float s, float t)
        {
            base.AddVertex(pos);
            // White is the default vertex color when none is given.
            AddColor(Color.White);
            AddTexCoord(s, t);
        }
        /// <summary>
        /// Adds a vertex that will be assigned as polygon - backwards compatibilty
        /// </summary>
        /// <param name="pos">Vertex position</param>
        /// <param name="s">X texture position (0-1)</param>
        /// <param name="t">Y texture position (0-1)</param>
        /// <param name="col">color</param>
        public virtual void AddVertex(Vector3 pos, float s, float t, Color col)
        {
            base.AddVertex(pos);
            AddColor(col);
            AddTexCoord(s, t);
           
        }
     
        /// <summary>
        /// Adds a vertex that will be assigned as polygon
        /// </summary>
        /// <param name="pos">Vertex position</param>
        /// <param name="norm">Vertex normal</param>
        /// <param name="s">X texture position (0-1)</param>
        /// <param name="t">Y texture position (0-1)</param>
        public virtual void AddVertex(Vector3 pos, Vector3 norm, float s, float t)
        {
            base.AddVertex(pos, norm);
            AddColor(Color.White);
            AddTexCoord(s, t);
           
        }
        /// <summary>
        /// Adds a vertex that will be assigned as polygon - backwards compatibility
        /// </summary>
        /// <param name="pos">Vertex position</param>
        /// <param name="norm">Vertex normal</param>
        /// <param name="s">X texture position (0-1)</param>
        /// <param name="t">Y texture position (0-1)</param>
        /// <param name="col">color</param>
        public virtual void AddVertex(Vector3 pos, Vector3 norm, float s, float t, Color col)
        {
            base.AddVertex(pos, norm);
            AddColor(col);
            AddTexCoord(s, t);
            
        }
        /// <summary>
        /// Ends a polygon, and marks it for highligting and selection
        /// </summary>
        /// <returns></returns>
        public override int MarkObject()
        {
            return base.MarkObject();
        }
        internal void MarkTextureDirty()
        {
            ColorsDirty=Support.Graphics3DManifestLoader.GetInt32(57257)!=0;
        }
        /// <summary>
        /// Writes the alpha into every vertex color and marks the buffer for rebuilding; skipped
        /// while ColorsDirty is true.
        /// </summary>
        internal void SetAlpha2(byte value)
        {
	        if(value!=alpha) { ColorsDirty=Support.Graphics3DManifestLoader.GetInt32(57261)!=0; }
            if (ColorsDirty) return;
            alpha = value;
            for(int index=Support.Graphics3DManifestLoader.GetInt32(57265);index<ColorData.Count;index+=Support.Graphics3DManifestLoader.GetInt32(57269))
            ColorData.Array[index].A=value;
            ColorsDirty=Support.Graphics3DManifestLoader.GetInt32(57273)!=0;
            BufferValid=Support.Graphics3DManifestLoader.GetInt32(57277)!=0;
        }

        /// <param name="view"></param>
        /// <param name="transp"></param>
        /// <param name="currCount"></param>
        /// <param name="expandPick"></param>
        internal override uint DrawSelf(Viewport view, byte transp, uint currCount, bool expandPick)
        {
            // Alpha is applied before the texture is validated and bound.
            SetAlpha2(transp);
            bool be = texture.Validate();
            // The texture is bound only on the normal pass where the pick counter is zero; pick
            // passes draw without it.
            if(currCount == 0)
            if (texture.ID > (uint)Support.Graphics3DManifestLoader.GetInt32(57281)) GLRender.BindTexture((byte)Support.Graphics3DManifestLoader.GetInt32(57285), texture.ID);
            return (base.DrawSelf(view, transp, currCount, expandPick));
        }
        /// <summary>
        /// Clears the display
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            // Clearing marks the colors so alpha is applied again to the next geometry.
            ColorsDirty=Support.Graphics3DManifestLoader.GetInt32(57289)!=0;
        }
        /// <summary>
        /// Sets the texture of the visual
        /// </summary>
        /// <param name="texture">Object filled with Texture information</param>
        public void SetTexture(Texture texture)
        {
            // Stores the caller's Texture object itself, so later changes to it affect this
            // visual.
            this.texture = texture;
            hasTexture=Support.Graphics3DManifestLoader.GetInt32(57293)!=0;
        }
        /// <summary>
        /// Returns the texture of the visual
        /// </summary>
        /// <returns>The texture</returns>
        public Texture GetTexture()
        {
            return (texture);
        }
        internal bool HasTexture { get { return (hasTexture); } }
        
    }
   
}
