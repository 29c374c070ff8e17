/*
 * Draws a polygon that works as a mirror for the other 3D entities in its viewport, and stores the
 * reflection settings with the polygon. On a normal draw with reflection enabled, Draw saves all
 * GL state and sets up the stencil test while drawing the polygon. It then clips to one side of
 * the polygon's plane, multiplies in a mirror matrix and redraws the viewport's other non-2D,
 * non-reflecting entities. Last, it draws the polygon again with a colour alpha tied to
 * ReflectionSharpness. The view-space direction of the normal and the DoubleFaceReflected flag
 * decide which side is mirrored. Save, Restore and Copy carry the three reflection fields after
 * the base polygon data, and Save and Restore must keep the same field order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Graphics3D.OpenGL;
using Support;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;

namespace Fenrivia.Graphics3D.Entities
{
	public class PolygonWithReflection : Polygon, IReflection
	{
		/// <summary>
		/// A picking id of zero: Draw treats a pickingStart of zero as an ordinary render and any
		/// other value as a picking pass, which skips reflections.
		/// </summary>
		internal const uint NoPickId = 0u;

		/// <summary>
		/// Backing field for EnableReflection. Draw, Save, Restore, Copy and the constructor use it
		/// directly, which bypasses the render event.
		/// </summary>
		internal bool reflectionEnabled;

		/// <summary>
		/// Backing field for DoubleFaceReflected. When set, Draw also mirrors the scene in the
		/// branch taken when the view-space normal fails the front-side test.
		/// </summary>
		internal bool doubleFaceFlag;

		/// <summary>
		/// Stored sharpness. Only the property setter clamps it; the constructor, Restore and Copy
		/// assign it as given.
		/// </summary>
		internal float reflectionSharpness;

		public float ReflectionSharpness
		{
			get
			{
				return reflectionSharpness;
			}
			set
			{
				// Min first caps the value at the upper loader bound, then Max lifts it to the
				// lower bound. If the lower bound exceeds the upper one, the lower bound wins. The
				// double result is narrowed to float.
				reflectionSharpness = (float)Math.Max(Graphics3DManifestLoader.xgi(52017), Math.Min(value, Graphics3DManifestLoader.xgi(52025)));
			}
		}

		public bool EnableReflection
		{
			get
			{
				return reflectionEnabled;
			}
			set
			{
				// Only a real change raises the render event, so assigning the current value again
				// does not request a redraw.
				if (reflectionEnabled != value)
				{
					reflectionEnabled = value;
					TriggersRenderEvent(this, new EventArgs());
				}
			}
		}

		public bool DoubleFaceReflected
		{
			get
			{
				return doubleFaceFlag;
			}
			set
			{
				// Same change-only event rule as EnableReflection.
				if (doubleFaceFlag != value)
				{
					doubleFaceFlag = value;
					TriggersRenderEvent(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// Reflection starts enabled when the loader flag is non-zero, and doubleFaceFlag keeps its
		/// default of false. The sharpness is taken without the setter's clamp.
		/// </summary>
		public PolygonWithReflection()
		{
			reflectionEnabled = (Graphics3DManifestLoader.hyd(52033) != 0);
			reflectionSharpness = Graphics3DManifestLoader.xgh(52037);
		}

		/// <summary>
		/// Returns pickingStart unchanged on the reflection path and the base result otherwise. An
		/// invisible polygon is still handed to base.Draw with the caller's arguments.
		/// </summary>
		public override uint Draw(Viewport viewer, byte alpha, uint pickingStart, bool markPicked, bool drawOpaque)
		{
			if (Visible)
			{
				// Picking passes and disabled reflection fall straight through to the plain
				// polygon draw, so reflected entities never receive picking ids from this method.
				if (pickingStart != 0 || !reflectionEnabled)
				{
					return base.Draw(viewer, alpha, pickingStart, markPicked, drawOpaque);
				}
				// A free clip plane is obtained from the renderer. It is enabled only around the
				// mirrored draw in either branch.
				int availableClipPlane = GLRender.GetAvailableClipPlane();
				bool doubleFace = doubleFaceFlag;
				Vector3 normal = Normal;
				Vector3 unitNormal = normal.Unit();
				Vector3[] vertices = Vertices;
				// Plane offset d: the unit normal's components times coordinates of vertices
				// chosen by loader indices. When those indices pick one vertex p, this is n·p = d.
				double dotX = unitNormal.X * vertices[Graphics3DManifestLoader.hyd(51277)].X;
				double dotXY = dotX + unitNormal.Y * vertices[Graphics3DManifestLoader.hyd(51281)].Y;
				double distance = dotXY + unitNormal.Z * vertices[Graphics3DManifestLoader.hyd(51285)].Z;
				// The unit normal's tip and a loader-built point are both transformed by the
				// current GL matrix. Their difference gives the normal's direction in view space,
				// and its Z chooses the branch below.
				Matrix4 currentMatrix = new Matrix4(GLRender.GetCurrentMatrix());
				Vector3 origin = new Vector3(Graphics3DManifestLoader.xgi(51289), Graphics3DManifestLoader.xgi(51297), Graphics3DManifestLoader.xgi(51305));
				Vector3 normalPoint = new Vector3(unitNormal.X, unitNormal.Y, unitNormal.Z);
				Vector3 viewNormal = currentMatrix.TransformCoordinate(normalPoint) - currentMatrix.TransformCoordinate(origin);
				// Front-branch clip coefficients (-n, d). OpenGL keeps points where the plane
				// equation is non-negative, so this keeps points with n·p ≤ d.
				double[] clipEquation = new double[Graphics3DManifestLoader.hyd(51313)];
				clipEquation[Graphics3DManifestLoader.hyd(51317)] = -unitNormal.X;
				clipEquation[Graphics3DManifestLoader.hyd(51321)] = -unitNormal.Y;
				clipEquation[Graphics3DManifestLoader.hyd(51325)] = -unitNormal.Z;
				clipEquation[Graphics3DManifestLoader.hyd(51329)] = distance;
				// Collects every viewport entity except 2D entities and reflecting polygons,
				// including this one. Leaving reflectors out keeps a mirrored draw from
				// re-entering this stencil and clip-plane sequence.
				List<IEntity> reflectedEntities = new List<IEntity>();
				foreach (IEntity entity in viewer.Entities)
				{
					if (!(entity is PolygonWithReflection) && !(entity is IEntity2D))
					{
						reflectedEntities.Add(entity);
					}
				}
				// Saves all GL state. PopAll at the end restores it, so the colour mask, stencil,
				// clip and blend changes made in either branch do not leak into later draws.
				GLRender.PushAll();
				// The front branch needs the view-space Z above a loader threshold. Otherwise the
				// back branch runs only with double-face reflection on. With neither, the polygon
				// is just drawn once after the branches.
				if (viewNormal.Z > Graphics3DManifestLoader.xgi(51333))
				{
					// Stencil setup: a colour mask and a buffer clear, a stencil function and
					// operation, then the polygon itself is drawn with a loader alpha under that
					// setup.
					GlApi.ColorMask((byte)Graphics3DManifestLoader.hyd(51341), (byte)Graphics3DManifestLoader.hyd(51345), (byte)Graphics3DManifestLoader.hyd(51349), (byte)Graphics3DManifestLoader.hyd(51353));
					GlApi.Clear(Graphics3DManifestLoader.hyd(51357));
					GlApi.Enable(Graphics3DManifestLoader.hyd(51361));
					GlApi.StencilFunc(Graphics3DManifestLoader.hyd(51365), Graphics3DManifestLoader.hyd(51369), Graphics3DManifestLoader.hyd(51373));
					GlApi.StencilOp(Graphics3DManifestLoader.hyd(51377), Graphics3DManifestLoader.hyd(51381), Graphics3DManifestLoader.hyd(51385));
					GlApi.Disable(Graphics3DManifestLoader.hyd(51389));
					base.Draw(viewer, (byte)Graphics3DManifestLoader.hyd(51393), pickingStart, markPicked, drawOpaque);
					// Switches the stencil test for the mirrored draw and enables the clip plane,
					// so only geometry on the kept side of the polygon's plane is drawn.
					GlApi.Enable(Graphics3DManifestLoader.hyd(51397));
					GlApi.ColorMask((byte)Graphics3DManifestLoader.hyd(51401), (byte)Graphics3DManifestLoader.hyd(51405), (byte)Graphics3DManifestLoader.hyd(51409), (byte)Graphics3DManifestLoader.hyd(51413));
					GlApi.StencilFunc(Graphics3DManifestLoader.hyd(51417), Graphics3DManifestLoader.hyd(51421), Graphics3DManifestLoader.hyd(51425));
					GlApi.StencilOp(Graphics3DManifestLoader.hyd(51429), Graphics3DManifestLoader.hyd(51433), Graphics3DManifestLoader.hyd(51437));
					GlApi.Enable(availableClipPlane);
					GlApi.ClipPlane(availableClipPlane, clipEquation);
					// The mirror is applied on a pushed copy of the current matrix and popped
					// after the reflected draw, so the later polygon draw is not mirrored.
					GlApi.PushMatrix();
					// The offset is negated. If it is then below the loader threshold, both normal
					// and offset are scaled by loader factors. In every case the offset is divided
					// by the length of the unnormalised Normal: with a Normal of length 2, an
					// offset of 6 that is not below the threshold becomes 3.
					distance = -distance;
					Vector3 mirrorNormal = (!(distance < Graphics3DManifestLoader.xgi(51441))) ? unitNormal : (Graphics3DManifestLoader.xgi(51449) * unitNormal);
					Vector3 currentNormal = Normal;
					double normalLength = currentNormal.Length();
					distance = ((!(distance < Graphics3DManifestLoader.xgi(51457))) ? (distance / normalLength) : (Graphics3DManifestLoader.xgi(51465) * distance / normalLength));
					double x = mirrorNormal.X;
					double y = mirrorNormal.Y;
					double z = mirrorNormal.Z;
					// Entries come from the mirror normal (x, y, z) and the scaled offset.
					// Diagonal terms are a constant minus a constant times a squared component,
					// off-diagonals a constant times a product of two components, and the fourth
					// column a constant times component times offset. The last row is four
					// constants.
					Matrix4 mat = new Matrix4(Graphics3DManifestLoader.xgi(51473) - Graphics3DManifestLoader.xgi(51481) * x * x, Graphics3DManifestLoader.xgi(51489) * x * y, Graphics3DManifestLoader.xgi(51497) * x * z, Graphics3DManifestLoader.xgi(51505) * x * distance, Graphics3DManifestLoader.xgi(51513) * x * y, Graphics3DManifestLoader.xgi(51521) - Graphics3DManifestLoader.xgi(51529) * y * y, Graphics3DManifestLoader.xgi(51537) * y * z, Graphics3DManifestLoader.xgi(51545) * y * distance, Graphics3DManifestLoader.xgi(51553) * x * z, Graphics3DManifestLoader.xgi(51561) * y * z, Graphics3DManifestLoader.xgi(51569) - Graphics3DManifestLoader.xgi(51577) * z * z, Graphics3DManifestLoader.xgi(51585) * z * distance, Graphics3DManifestLoader.xgi(51593), Graphics3DManifestLoader.xgi(51601), Graphics3DManifestLoader.xgi(51609), Graphics3DManifestLoader.xgi(51617));
					// Multiplies the mirror into the current matrix, so every reflected entity
					// below is drawn through it.
					GlApi.MultMatrixd(mat.ToArray());
					foreach (IEntity item in reflectedEntities)
					{
						// Each entity is drawn with its own transparency converted to an alpha,
						// and its return value is discarded.
						item.Draw(viewer, GraphicsControl.TransparencyToAlph(item.Transparency), pickingStart, markPicked, drawOpaque);
					}
					GlApi.PopMatrix();
					// Turns the clip plane off and toggles capabilities, then sets a colour whose
					// alpha is a loader constant minus ReflectionSharpness, plus a blend function,
					// for the final polygon draw after the branches.
					GlApi.Disable(availableClipPlane);
					GlApi.Disable(Graphics3DManifestLoader.hyd(51625));
					GlApi.Enable(Graphics3DManifestLoader.hyd(51629));
					GlApi.Disable(Graphics3DManifestLoader.hyd(51633));
					GlApi.Color4f(Graphics3DManifestLoader.xgh(51637), Graphics3DManifestLoader.xgh(51641), Graphics3DManifestLoader.xgh(51645), Graphics3DManifestLoader.xgh(51649) - ReflectionSharpness);
					GlApi.BlendFunc(Graphics3DManifestLoader.hyd(51653), Graphics3DManifestLoader.hyd(51657));
				}
				else if (doubleFace)
				{
					// Back branch: the same sequence with clip coefficients (n, -d), which keeps
					// the opposite half-space. The offset here is the original, un-negated value,
					// because only one branch runs.
					double[] backClipEquation = new double[Graphics3DManifestLoader.hyd(51661)];
					backClipEquation[Graphics3DManifestLoader.hyd(51665)] = unitNormal.X;
					backClipEquation[Graphics3DManifestLoader.hyd(51669)] = unitNormal.Y;
					backClipEquation[Graphics3DManifestLoader.hyd(51673)] = unitNormal.Z;
					backClipEquation[Graphics3DManifestLoader.hyd(51677)] = -distance;
					clipEquation = backClipEquation;
					GlApi.ColorMask((byte)Graphics3DManifestLoader.hyd(51681), (byte)Graphics3DManifestLoader.hyd(51685), (byte)Graphics3DManifestLoader.hyd(51689), (byte)Graphics3DManifestLoader.hyd(51693));
					GlApi.Clear(Graphics3DManifestLoader.hyd(51697));
					GlApi.Enable(Graphics3DManifestLoader.hyd(51701));
					GlApi.StencilFunc(Graphics3DManifestLoader.hyd(51705), Graphics3DManifestLoader.hyd(51709), Graphics3DManifestLoader.hyd(51713));
					GlApi.StencilOp(Graphics3DManifestLoader.hyd(51717), Graphics3DManifestLoader.hyd(51721), Graphics3DManifestLoader.hyd(51725));
					GlApi.Disable(Graphics3DManifestLoader.hyd(51729));
					base.Draw(viewer, (byte)Graphics3DManifestLoader.hyd(51733), pickingStart, markPicked, drawOpaque);
					GlApi.Enable(Graphics3DManifestLoader.hyd(51737));
					GlApi.ColorMask((byte)Graphics3DManifestLoader.hyd(51741), (byte)Graphics3DManifestLoader.hyd(51745), (byte)Graphics3DManifestLoader.hyd(51749), (byte)Graphics3DManifestLoader.hyd(51753));
					GlApi.StencilFunc(Graphics3DManifestLoader.hyd(51757), Graphics3DManifestLoader.hyd(51761), Graphics3DManifestLoader.hyd(51765));
					GlApi.StencilOp(Graphics3DManifestLoader.hyd(51769), Graphics3DManifestLoader.hyd(51773), Graphics3DManifestLoader.hyd(51777));
					GlApi.Enable(availableClipPlane);
					GlApi.ClipPlane(availableClipPlane, clipEquation);
					GlApi.PushMatrix();
					// As in the front branch, the offset is negated and divided by the Normal
					// length before the mirror matrix is built.
					distance = -distance;
					Vector3 mirrorNormal2 = (!(distance < Graphics3DManifestLoader.xgi(51781))) ? unitNormal : (Graphics3DManifestLoader.xgi(51789) * unitNormal);
					double normalLength2 = Normal.Length();
					distance = ((!(distance < Graphics3DManifestLoader.xgi(51797))) ? (distance / normalLength2) : (Graphics3DManifestLoader.xgi(51805) * distance / normalLength2));
					double x2 = mirrorNormal2.X;
					double y2 = mirrorNormal2.Y;
					double z2 = mirrorNormal2.Z;
					Matrix4 mat2 = new Matrix4(Graphics3DManifestLoader.xgi(51813) - Graphics3DManifestLoader.xgi(51821) * x2 * x2, Graphics3DManifestLoader.xgi(51829) * x2 * y2, Graphics3DManifestLoader.xgi(51837) * x2 * z2, Graphics3DManifestLoader.xgi(51845) * x2 * distance, Graphics3DManifestLoader.xgi(51853) * x2 * y2, Graphics3DManifestLoader.xgi(51861) - Graphics3DManifestLoader.xgi(51869) * y2 * y2, Graphics3DManifestLoader.xgi(51877) * y2 * z2, Graphics3DManifestLoader.xgi(51885) * y2 * distance, Graphics3DManifestLoader.xgi(51893) * x2 * z2, Graphics3DManifestLoader.xgi(51901) * y2 * z2, Graphics3DManifestLoader.xgi(51909) - Graphics3DManifestLoader.xgi(51917) * z2 * z2, Graphics3DManifestLoader.xgi(51925) * z2 * distance, Graphics3DManifestLoader.xgi(51933), Graphics3DManifestLoader.xgi(51941), Graphics3DManifestLoader.xgi(51949), Graphics3DManifestLoader.xgi(51957));
					GlApi.MultMatrixd(mat2.ToArray());
					foreach (IEntity item2 in reflectedEntities)
					{
						item2.Draw(viewer, GraphicsControl.TransparencyToAlph(item2.Transparency), pickingStart, markPicked, drawOpaque);
					}
					GlApi.PopMatrix();
					GlApi.Disable(availableClipPlane);
					GlApi.Disable(Graphics3DManifestLoader.hyd(51965));
					GlApi.Enable(Graphics3DManifestLoader.hyd(51969));
					GlApi.Disable(Graphics3DManifestLoader.hyd(51973));
					GlApi.Color4f(Graphics3DManifestLoader.xgh(51977), Graphics3DManifestLoader.xgh(51981), Graphics3DManifestLoader.xgh(51985), Graphics3DManifestLoader.xgh(51989) - ReflectionSharpness);
					GlApi.BlendFunc(Graphics3DManifestLoader.hyd(51993), Graphics3DManifestLoader.hyd(51997));
				}
				// Final draw of the polygon itself with a loader alpha and opaque flag, using the
				// colour and blend state the taken branch left. The caller's alpha and drawOpaque
				// are not used on this path.
				base.Draw(viewer, (byte)Graphics3DManifestLoader.hyd(52001), pickingStart, markPicked, (Graphics3DManifestLoader.hyd(52005) != 0));
				GLRender.PopAll();
				return pickingStart;
			}
			return base.Draw(viewer, alpha, pickingStart, markPicked, drawOpaque);
		}

		/// <summary>
		/// Draws only the plain polygon through Polygon.Draw, with no stencil, clip or mirrored
		/// pass.
		/// </summary>
		public virtual void DrawForReflection(Viewport viewer, byte alpha, uint pickingStart, bool markPicked, bool renderOpaqueOnly)
		{
			base.Draw(viewer, alpha, pickingStart, markPicked, renderOpaqueOnly);
		}

		public override void Save(BinaryWriter bw)
		{
			// Base polygon data goes first. Then a block tagged with a loader id and string holds
			// EnableReflection, DoubleFaceReflected and the sharpness, in that order.
			base.Save(bw);
			SaveBlock block = new SaveBlock(bw, (uint)Graphics3DManifestLoader.hyd(52009), Graphics3DManifestLoaderAlt.hyh(16010));
			bw.Write(EnableReflection);
			bw.Write(DoubleFaceReflected);
			bw.Write(reflectionSharpness);
			block.SaveFooter(bw);
		}

		public override void Restore(BinaryReader br)
		{
			// Reads in Save's order: base data, block header, two booleans, one single, footer.
			// DoubleFaceReflected goes through its property, so a change raises the render event;
			// the other two fields are set directly without it.
			base.Restore(br);
			RestoreBlock block = new RestoreBlock(br, (uint)Graphics3DManifestLoader.hyd(52013), Graphics3DManifestLoaderAlt.hyh(16010));
			reflectionEnabled = br.ReadBoolean();
			DoubleFaceReflected = br.ReadBoolean();
			reflectionSharpness = br.ReadSingle();
			block.RestoreFooter(br);
		}

		public override void Copy(IObject source)
		{
			// Base fields are copied first. The reflection fields change only when the source is
			// also a PolygonWithReflection, and they are assigned directly, so no render event
			// fires.
			base.Copy(source);
			if (source is PolygonWithReflection)
			{
				PolygonWithReflection polygonWithReflection = source as PolygonWithReflection;
				reflectionEnabled = polygonWithReflection.reflectionEnabled;
				doubleFaceFlag = polygonWithReflection.doubleFaceFlag;
				reflectionSharpness = polygonWithReflection.reflectionSharpness;
			}
		}
	}
}
