/*
 * Groups rendering settings (index, weight, tint, surface, shader and options) and copies them
 * through Clone. Clone gives the copy its own Options through RenderOptions.Clone, while the other
 * fields are assigned directly.
 */
using System;
using System.Drawing;

namespace Support
{
    internal class RenderState : ICloneable
    {
        public int Index;
        public float Weight;
        public Color Tint;
        public Material2 Surface;
        public Fenrivia.Graphics3D.Base.Vector3f Shader;
        public RenderOptions Options = new RenderOptions();

        public RenderState()
        {
        }

        /// <summary>
        /// Made of copy this instance.
        /// </summary>
        public object Clone()
        {
            RenderState copy = new RenderState();
            copy.Shader = Shader;
            copy.Options = (RenderOptions)Options.Clone();
            copy.Surface = Surface;
            copy.Tint = Tint;
            copy.Weight = Weight;
            copy.Index = Index;
            return copy;
        }
    }
}
