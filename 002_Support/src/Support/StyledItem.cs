/*
 * Extends RenderItem with display, lighting and shading settings held in public fields. The
 * constructor overrides several initializers, so a new item starts visible, double-sided and in
 * wireframe, with Range and Alpha both at 100. Appearance, Color and Weight route the base
 * overrides to Style2, FillColor and Alpha. ShadeMode is stored in a private byte.
 */
using System;

namespace Support
{
    internal class StyledItem : RenderItem
    {
        #region Public Fields

        public bool IsVisible = false;
        public bool IsHidden = false;
        public Extents Style2;
        public System.Drawing.Color FillColor = ColorPalette.DefaultFillColor;
        public Fenrivia.Graphics3D.Base.Vector3f Offset;
        public string Caption = "";
        public byte Thickness = 0;
        public float Size = 0;
        public bool IsCastingShadow;
        public bool IsReceivingShadow = false;
        public DisplaySettings Mode = null;
        public float Intensity = 0;
        public Fenrivia.Graphics3D.Base.Vector3f Scaling;
        public float Pitch = 0.0f;
        public float Range;
        public Fenrivia.Graphics3D.Base.Vector3f Rotation;
        public Drawing2.Layer Sampler = null;
        public bool IsAnimated = false;
        public string Tag2 = "";
        private byte status;
        public AnimationCurve Shading = null;
        public float Alpha;
        public bool IsLit = false;
        public bool IsSmooth;
        public string Note = "";
        public bool IsDoubleSided = false;
        public byte Layer;
        public bool IsWireframe;
        public float LineWidth = 0.0f;
        private float initialRange;

        #endregion

        #region Public Properties

        /// <summary>
        /// Replaces RenderItem's position-based box with Style2, which the constructor never
        /// assigns.
        /// </summary>
        public override Extents Appearance
        {
            get
            {
                return this.Style2;
            }
        }

        public override System.Drawing.Color Color
        {
            get
            {
                return this.FillColor;
            }
            set
            {
                this.FillColor = value;
            }
        }

        public byte ShadeMode
        {
            get
            {
                return this.GetShadeMode();
            }
            set
            {
                this.SetShadeMode(value);
            }
        }

        /// <summary>
        /// Weight reads Alpha, which the constructor sets to 100.
        /// </summary>
        public override float Weight
        {
            get
            {
                return this.Alpha;
            }
        }
        
        #endregion

        #region Private Methods

        private byte GetShadeMode()
        {
            return this.status;
        }

        private void SetShadeMode(byte value)
        {
            this.status = value;
        }

        #endregion

        #region Constructor and Destructor

        /// <summary>
        /// Range is set before initialRange copies it, so initialRange starts at 100; reversing
        /// those two steps would capture 0. Scaling takes ColorPalette.DefaultScale for x and y and
        /// 0 for z.
        /// </summary>
        public StyledItem()
        {
            this.Caption = "Point Light";
            this.FillColor = ColorPalette.DefaultFillColor;
            this.Range = 100.0f;
            this.Scaling = new Fenrivia.Graphics3D.Base.Vector3f((float)ColorPalette.DefaultScale, (float)ColorPalette.DefaultScale, 0);
            this.Offset = new Fenrivia.Graphics3D.Base.Vector3f(0.3f, 0.4f, 0.6f);
            this.Sampler = null;
            this.initialRange = this.Range;
            this.IsWireframe = true;
            this.status = 0;
            this.IsDoubleSided = true;

            // The field initializer makes IsVisible false, so this assignment is what makes new
            // items visible.
            this.IsVisible = true;
            this.Alpha = 100.0f;

        }
        #endregion

    }
}
