/*
 * Draws a progress bar as a row or column of 3-pixel segments inside an Entity2D rect, coloring
 * segments up to the clamped Value red and the rest yellow. For a picking pass it draws a single
 * flat quad instead. Setting Value reports progress through worker when one is set, and otherwise
 * raises Progressed. Orientation and the three range values are copied, saved and restored after
 * the base data.
 */
using System;

using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using Graphics3D.OpenGL;

using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Base;

namespace Fenrivia.Graphics3D.Entities {
	public class ProgressBar : Entity2D {

		internal int maximumValue;
		internal int minimumValue;
		internal int currentValue;
		/// <summary>
		/// When set, Value changes go to its ReportProgress, and CancellationPending reads from it.
		/// </summary>
		internal BackgroundWorker worker = null;
		internal DoWorkEventArgs doWorkArgs;
		internal RunWorkerCompletedEventArgs completedArgs = null;

		internal Orientation orientation = Orientation.Horizontal;

        public ProgressBar() {
            maximumValue = 100;
            minimumValue = 0;
            currentValue = 0;
        }

		internal event ProgressEventHandler Progressed;

		/// <summary>
		/// A pickingStart of 0 selects the visible pass; any other value draws one quad in the
		/// packed pick color and returns pickingStart plus one.
		/// </summary>
		public override uint Draw(Viewport viewer, byte alpha, uint pickingStart, bool markPicked, bool drawOpaque) {
			Rect r = GetScreenRect(viewer);

            Depth = -viewer.GetNearPlane();

            if (SkipOperation(Operations.Draw))
                return pickingStart;

			if (pickingStart == 0) {
				// When MatchesAlphaState returns true, the call is handed to base.Draw and no
				// segments are drawn here.
				if (EntityBase.MatchesAlphaState(drawOpaque, alpha)) {
					return base.Draw(viewer, alpha, pickingStart, markPicked, drawOpaque);
				}

                GLRender.SetupViewport(r);
				GLRender.SetOrthoDepthRange(viewer.GetNearPlane(), viewer.GetFarPlane());
				
				float width=r.Width; // width
				float height=r.Height; // height
				// The spacing steps by 3 px for each segment, along x in horizontal mode and along
				// y in vertical mode.
				double SegmentSpacing = height / 100.0f;
				float RectangleWidth=3.0f;				
				// Example: a 300 px wide horizontal bar gives 100 segments; the loop runs i from 0
				// to 100, so 101 quads are emitted, each 2 px wide with a 1 px gap.
				int numSegments = (int)(width / RectangleWidth);
				if (orientation == Orientation.Vertical) {
					numSegments = (int)(height / RectangleWidth);
				}

				// Value is clamped into Minimum..Maximum before scaling. Example: with range
				// 0..100, Value 25 and 100 segments, extent is 25, so segments 0 through 25 are
				// red.
				float value = Math.Min(maximumValue, Math.Max(Value, Minimum));
				int extent = (int)(numSegments * (value - minimumValue) / (maximumValue - minimumValue));
				// Lighting is turned off so the segments show the colors as set.
				GLRender.SetCapabilityEnabled(GLRender.Capability.Lighting, false);
				GLRender.SetPolygonMode(GLRender.PolygonFace.FrontAndBack, GLRender.PolygonFillMode.Fill);
				GLRender.BeginPrimitive(GLRender.PrimitiveMode.Quads);

				for (int i = 0; i <= numSegments; i += 1) {
					SegmentSpacing = RectangleWidth * i;

					if (i <= extent)
						GLRender.SetColorWithAlpha(System.Drawing.Color.Red, 255);
					else
						GLRender.SetColorWithAlpha(System.Drawing.Color.Yellow, 255);

					if (orientation == Orientation.Vertical) {
						GLRender.SubmitVertexXYZ(0.0f, SegmentSpacing, Depth);
						GLRender.SubmitVertexXYZ(width, SegmentSpacing, Depth);
						GLRender.SubmitVertexXYZ(width, SegmentSpacing + RectangleWidth - 1, Depth);
						GLRender.SubmitVertexXYZ(0f, SegmentSpacing + RectangleWidth - 1, Depth);
					} else {
						GLRender.SubmitVertexXYZ(SegmentSpacing, 0.0f, Depth);
						GLRender.SubmitVertexXYZ(SegmentSpacing + RectangleWidth - 1, 0.0f, Depth);
						GLRender.SubmitVertexXYZ(SegmentSpacing + RectangleWidth - 1, height, Depth);
						GLRender.SubmitVertexXYZ(SegmentSpacing, height, Depth);
					}
				}

				GLRender.EndPrimitive();
			} else {
				if (SkipOperation(Operations.DrawForPick))
					return pickingStart;

				GLRender.SetupViewport(r);
				GLRender.SetOrthoDepthRange(viewer.GetNearPlane(), viewer.GetFarPlane());
				
				GLRender.SetColorPacked(pickingStart);
				GLRender.BeginPrimitive(GLRender.PrimitiveMode.Quads);

				GLRender.SubmitVertexXYZ(0, 0, Depth);
				GLRender.SubmitVertexXYZ(0, r.Height, Depth);
				GLRender.SubmitVertexXYZ(r.Width, r.Height, Depth);
				GLRender.SubmitVertexXYZ(r.Width, 0, Depth);

				GLRender.EndPrimitive();

				pickingStart += 1;
            }

			return pickingStart;
		}
 	
		public int Maximum {
			get { return maximumValue; }
			set {
				// Changing Maximum or Minimum raises no event; the new range appears on the next
				// Draw.
				if (maximumValue != value) {
					maximumValue = value; //Setting The Maximum 
				}
			}
		}

		public int Minimum {
			get { return minimumValue; }
			set {
				if (minimumValue != value) {
					minimumValue = value; //Setting The Minimum 
				}
			}
		}

		public int Value {
			get { return currentValue; }
			set {
				if (currentValue != value) {
					currentValue = value;
					if (worker != null) {
						// The reported percent uses Maximum only, so Value 50 with Maximum 200
						// reports 25.
						worker.ReportProgress((int)((value * 100f) / (Maximum))); //Report Method 
					} else if (Progressed != null) {
						Progressed(this, new EventArgs());
					}
				}
			}
		}

		public bool CancellationPending {
			get { return (worker == null) ? false : worker.CancellationPending; }
		}

		public bool Cancelled {
			get { return (completedArgs.Cancelled); }
		}

		public bool Cancel {
			set { doWorkArgs.Cancel = value; }
		}

		public Exception Error {
			get { return (completedArgs.Error); }
		}
		
		public override void Copy(IObject source) {
			base.Copy(source);
			ProgressBar ao = source as ProgressBar;
			orientation = ao.orientation;
			maximumValue = ao.maximumValue;
			minimumValue = ao.minimumValue;
			currentValue = ao.currentValue;
		}

		/// <summary>
		/// These fields follow the base footer in the order orientation, maximum, minimum, current;
		/// Restore reads them back in the same order.
		/// </summary>
		public override void Save(BinaryWriter bw) {
			base.Save(bw);
			bw.Write((int)orientation);
			bw.Write(maximumValue);
			bw.Write(minimumValue);
			bw.Write(currentValue);
		}

		public override void Restore(BinaryReader br) {
			base.Restore(br);
			orientation = (Orientation)br.ReadInt32();
			maximumValue = br.ReadInt32();
			minimumValue = br.ReadInt32();
			currentValue = br.ReadInt32();
		}

		internal enum Orientation {
			Horizontal = 0,
			Vertical = 1,
		}

		internal delegate void ProgressEventHandler(object sender, EventArgs e);
 	}
}
