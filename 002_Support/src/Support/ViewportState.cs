/*
 * Keeps a viewport's 2D viewing state on top of the named, attributed Object base: the visible
 * view rectangle, the original extent, a normalized projection rectangle and a center point. Save
 * and Restore write and read these after the base record, inside their own block. Copy and Clone
 * carry the same four values but leave out the offsets, previous bounds, enabled flag and anchor
 * mode. ZoomFactor links the rectangles: reading it compares the view with the original extent,
 * and setting it rebuilds the view from the center.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;

using Fenrivia.Graphics3D;
using Fenrivia.Graphics3D.Base;

using Support;

namespace Support
{
	internal partial class ViewportState : Fenrivia.Graphics3D.Object
	{
		private bool enabled;
		private Fenrivia.Graphics3D.Base.Vector2f firstOffset;
		private Fenrivia.Graphics3D.Base.Vector2f secondOffset;
		private System.Drawing.RectangleF previousBounds;
		private System.Drawing.RectangleF viewBounds;
		
		/// <summary>Projection's bounding space.</summary>
		private System.Drawing.RectangleF normalizedBounds;
		
		private Fenrivia.Graphics3D.Base.Vector2f center;
		private ViewportState.ViewportAnchor anchorMode;
		
		/// <summary>Viewport's extent region.</summary>
		private System.Drawing.RectangleF originalBounds;
		
		/// <summary>The current viewport's viewing mode.</summary>
		protected Fenrivia.Graphics3D.GraphicsControlViewMode ViewMode;
		private System.EventHandler viewChanged = null;
		/// <summary>
		/// The offsets, center, enabled flag and original extent take their starting values from
		/// the loader's table, with enabled true for any non-zero entry; the other three rectangles
		/// start empty.
		/// </summary>
		public ViewportState()
		{
			firstOffset = new Fenrivia.Graphics3D.Base.Vector2f(Graphics3DManifestLoader.FetchSingle(3339), Graphics3DManifestLoader.FetchSingle(3343));
			secondOffset = new Fenrivia.Graphics3D.Base.Vector2f(Graphics3DManifestLoader.FetchSingle(3347), Graphics3DManifestLoader.FetchSingle(3351));
			previousBounds = new System.Drawing.RectangleF();
			viewBounds = new System.Drawing.RectangleF();
			normalizedBounds = new System.Drawing.RectangleF();
			center = new Fenrivia.Graphics3D.Base.Vector2f(Graphics3DManifestLoader.FetchSingle(3355), Graphics3DManifestLoader.FetchSingle(3359));
			enabled = Graphics3DManifestLoader.Fetch(3363) != 0;
			originalBounds = new System.Drawing.RectangleF(Graphics3DManifestLoader.FetchSingle(3367), Graphics3DManifestLoader.FetchSingle(3371), Graphics3DManifestLoader.FetchSingle(3375), Graphics3DManifestLoader.FetchSingle(3379));
		}
		
		/// <summary>
		/// Only the base attributes are cleared; the rectangles and the center keep their values.
		/// </summary>
		public override void Clear()
		{
			base.Clear();
		}
		
		public override void Copy(Fenrivia.Graphics3D.Interfaces.IObject source)
		{
			base.Copy(source);
			// A source that is an Object but not a ViewportState throws InvalidCastException here,
			// after the base copy has already replaced the name and attributes.
			ViewportState vp = (ViewportState) source;
			viewBounds = vp.ViewBounds;
			originalBounds = vp.OriginalBounds;
			normalizedBounds = vp.NormalizedBounds;
			center = vp.Center;
		}
		
		public override Fenrivia.Graphics3D.Object Clone()
		{
			// Constructed directly rather than through the base's creation by type name, so
			// cloning a subclass instance still returns a plain ViewportState.
			ViewportState ret = new ViewportState();
			ret.Copy(this);
			return ret;
		}
		
		/// <summary>
		/// FORMAT: *base* (inherited from Object), vp rectangle size is 4, vp rectangle 4, client client rectangle size is 4, client client rectangle 4, vp client axis size is 2, vp client axis 2.
		/// </summary>
		/// <param name="bw"></param>
		public override void Save(System.IO.BinaryWriter bw)
		{
			// The base record comes first, so Restore must read it before this block. The
			// projection rectangle is written Height before Width, unlike the other two
			// rectangles, and Restore has to follow the same order.
			base.Save(bw);
			Fenrivia.Graphics3D.SaveBlock header = new Fenrivia.Graphics3D.SaveBlock(bw, (uint) Graphics3DManifestLoader.Fetch(3311), Graphics3DManifestLoaderAlt.FetchString(2980));
			// Save viewport rectangle.
			bw.Write(viewBounds.Width);
			bw.Write(viewBounds.Height);
			bw.Write(viewBounds.X);
			bw.Write(viewBounds.Y);
			// Save client rectangle.
			bw.Write(originalBounds.Width);
			bw.Write(originalBounds.Height);
			bw.Write(originalBounds.X);
			bw.Write(originalBounds.Y);
			// Save projection's boundings.
			bw.Write(normalizedBounds.Height);
			bw.Write(normalizedBounds.Width);
			bw.Write(normalizedBounds.X);
			bw.Write(normalizedBounds.Y);
			// Save viewport's axis.
			bw.Write(center.X);
			bw.Write(center.Y);
			header.SaveFooter(bw);
		}
		
		public override void Restore(System.IO.BinaryReader br)
		{
			base.Restore(br);
			Fenrivia.Graphics3D.RestoreBlock header = new Fenrivia.Graphics3D.RestoreBlock(br, (uint) Graphics3DManifestLoader.Fetch(3315), Graphics3DManifestLoaderAlt.FetchString(2980));
			// Load viewport rectangle.
			viewBounds.Width = br.ReadSingle();
			viewBounds.Height = br.ReadSingle();
			viewBounds.X = br.ReadSingle();
			viewBounds.Y = br.ReadSingle();
			// Load client rectangle.
			originalBounds.Width = br.ReadSingle();
			originalBounds.Height = br.ReadSingle();
			originalBounds.X = br.ReadSingle();
			originalBounds.Y = br.ReadSingle();
			// Load projection's boundings.
			float foo = br.ReadSingle();
			float bar = br.ReadSingle();
			normalizedBounds.Height = foo;
			normalizedBounds.Width = bar;
			normalizedBounds.X = br.ReadSingle();
			normalizedBounds.Y = br.ReadSingle();
			// Load viewport's axis.
			center.X = br.ReadSingle();
			center.Y = br.ReadSingle();
			// The scaling runs only when the stored height exceeds the loader's threshold and the
			// view mode is PerspectiveView; in every other case the restored values stand.
			if (foo > Graphics3DManifestLoader.FetchSingle(3319))
				switch (this.ViewMode) {
					case Fenrivia.Graphics3D.GraphicsControlViewMode.PerspectiveView:
						this.center.Y = (this.center.Y * normalizedBounds.Height) / foo;
						this.center.X = (this.center.X * normalizedBounds.Width) / bar;
						this.viewBounds.Height = (this.viewBounds.Height * normalizedBounds.Height) / foo;
						break;
				}
			header.RestoreFooter(br);
		}

		/// <summary>Gets a value that determines the mode wich the viewport renders his contents.</summary>
		[Browsable(false)]
		public ViewportState.ViewportAnchor AnchorMode {
			get { return anchorMode; }
			set { anchorMode = value; }
		}

		/// <summary>The project's bounding space.</summary>
		[Browsable(false)]
		public System.Drawing.RectangleF NormalizedBounds {
			get { return this.normalizedBounds; }
		}

		/// <summary>Gets a value that determines the viewport which define the current viewport's viewport space.</summary>
		[Browsable(false)]
		public System.Drawing.RectangleF ViewBounds {
			get { return viewBounds; }
		}

		/// <summary>Gets a value that determines the extent region relative to the client window.</summary>
		[Browsable(false)]
		public System.Drawing.RectangleF OriginalBounds {
			get { return this.originalBounds; }
		}

		[Browsable(false)]
		public Fenrivia.Graphics3D.Base.Vector2f Center {
			get { return this.center; }
		}

		[Description("A value for magnifying model absolutely. The original is the model after applying zoomExtents()")]
		public float ZoomFactor {
			get {
				// Compares the larger side of each rectangle; for example, an original of 800 x
				// 600 and a view of 400 x 300 give 800 / 400 = 2. A zero-size view makes this
				// float division infinite, or NaN if the original is zero too.
				float ret1 = System.Math.Max(this.viewBounds.Height, this.viewBounds.Width);
				float ret2 = System.Math.Max(this.originalBounds.Height, this.originalBounds.Width);
				return ret2 / ret1;
			}
			set {
				// Factors at or below the loader's threshold are replaced before dividing. The
				// view then takes the original size divided by the factor, so 800 x 600 at 2 gives
				// 400 x 300. Its corner is offset from the center by the new width and height,
				// each divided by a value from the loader.
				if (value <= Graphics3DManifestLoader.FetchSingle(3323)) value = Graphics3DManifestLoader.FetchSingle(3327);
				this.viewBounds.Height = this.originalBounds.Height / value;
				this.viewBounds.Width = this.originalBounds.Width / value;
				this.viewBounds.X = this.center.X - (this.viewBounds.Width / Graphics3DManifestLoader.FetchSingle(3331));
				this.viewBounds.Y = this.center.Y - (this.viewBounds.Height / Graphics3DManifestLoader.FetchSingle(3335));
			}
		}
		internal event System.EventHandler ViewChanged {
			// Add and remove build the new delegate from the current one and store it with
			// CompareExchange only if the field still holds what was read. Otherwise they retry
			// with the newer value, so concurrent subscriptions are not lost even without a lock.
			add {
				System.EventHandler handler;
				System.EventHandler value2 = this.viewChanged;
				do {
					handler = value2;
					System.EventHandler handler3 = (System.EventHandler) System.Delegate.Combine(handler, value);
					value2 = System.Threading.Interlocked.CompareExchange(ref this.viewChanged, handler3, handler);
				} while (value2 != handler);
			}
			remove {
				System.EventHandler handler;
				System.EventHandler value2 = this.viewChanged;
				do {
					handler = value2;
					System.EventHandler handler3 = (System.EventHandler) System.Delegate.Remove(handler, value);
					value2 = System.Threading.Interlocked.CompareExchange(ref this.viewChanged, handler3, handler);
				} while (value2 != handler);
			}
		}

		/// <summary>
		/// The named modes share values with First to Fourth, from None with First through
		/// ZoomWindow with Fourth. They compare equal, so ToString on such a value may return
		/// either name.
		/// </summary>
		public enum ViewportAnchor
		{
			First,
			Second,
			Third,
			Fourth,
			None = First,
			Pan = Second,
			Zoom = Third,
			ZoomWindow = Fourth
		}
	}
}
