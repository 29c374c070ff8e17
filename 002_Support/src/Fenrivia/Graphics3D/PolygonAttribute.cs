using System;
using System.ComponentModel;
using System.IO;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;

namespace Fenrivia.Graphics3D
{
	/// <summary>
	/// How polygons are drawn: filled faces, wireframe and vertices, face culling, lighting, the
	/// depth offset between faces and lines, and the line and point attributes of the wireframe
	/// and vertices.
	/// </summary>
	public class PolygonAttribute : Attribute
	{
		internal const uint FormatVersion = 0;

		/// <summary>
		/// Faces are filled.
		/// </summary>
		internal bool m_bDrawShading;
		/// <summary>
		/// Edges are drawn as lines.
		/// </summary>
		internal bool m_bDrawWireframe;
		/// <summary>
		/// Vertices are drawn as points.
		/// </summary>
		internal bool m_bShowVertex;
		/// <summary>
		/// Back faces are culled; otherwise both sides are drawn and lit.
		/// </summary>
		internal bool m_bCullFaces;
		/// <summary>
		/// Faces are lit.
		/// </summary>
		internal bool m_bLighting;
		/// <summary>
		/// Polygon offset (factor, units) that keeps lines in front of the faces they lie on.
		/// </summary>
		internal Vector2f m_vOffset;
		/// <summary>
		/// How much the wireframe drawn over faces is faded; zero keeps it at full intensity.
		/// </summary>
		internal int m_nTotalIntensityRenderAdjustment;
		internal LineAttribute m_Wireframe;
		internal PointAttribute m_Vertex;

		/// <summary>
		/// Default constructor: lit, filled, two-sided faces without wireframe or vertices.
		/// </summary>
		public PolygonAttribute()
		{
			m_bDrawShading = true;
			m_bDrawWireframe = false;
			m_bShowVertex = false;
			m_bCullFaces = false;
			m_bLighting = true;
			m_vOffset = new Vector2f(1.0f, 1.0f);
			m_nTotalIntensityRenderAdjustment = 0;
			m_Wireframe = new LineAttribute();
			m_Vertex = new PointAttribute();
		}

		public override void Copy(IObject source)
		{
			base.Copy(source);

			PolygonAttribute src = (PolygonAttribute) source;
			m_bDrawShading = src.m_bDrawShading;
			m_bDrawWireframe = src.m_bDrawWireframe;
			m_bShowVertex = src.m_bShowVertex;
			m_bCullFaces = src.m_bCullFaces;
			m_bLighting = src.m_bLighting;
			m_vOffset = src.m_vOffset;
			m_nTotalIntensityRenderAdjustment = src.m_nTotalIntensityRenderAdjustment;
			m_Wireframe.Copy(src.m_Wireframe);
			m_Vertex.Copy(src.m_Vertex);
		}

		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);

			// The field order must match Restore.
			SaveBlock block = new SaveBlock(bw, FormatVersion, "PolygonAttribute");
			bw.Write(m_bDrawShading);
			bw.Write(m_bDrawWireframe);
			bw.Write(m_bShowVertex);
			bw.Write(m_bCullFaces);
			bw.Write(m_bLighting);
			bw.Write(m_vOffset.X);
			bw.Write(m_vOffset.Y);
			bw.Write(m_nTotalIntensityRenderAdjustment);
			m_Wireframe.Save(bw);
			m_Vertex.Save(bw);
			block.SaveFooter(bw);
		}

		public override void Restore(BinaryReader br)
		{
			base.Restore(br);

			RestoreBlock block = new RestoreBlock(br, FormatVersion, "PolygonAttribute");
			m_bDrawShading = br.ReadBoolean();
			m_bDrawWireframe = br.ReadBoolean();
			m_bShowVertex = br.ReadBoolean();
			m_bCullFaces = br.ReadBoolean();
			m_bLighting = br.ReadBoolean();
			float x = br.ReadSingle();
			float y = br.ReadSingle();
			m_vOffset = new Vector2f(x, y);
			m_nTotalIntensityRenderAdjustment = br.ReadInt32();
			m_Wireframe.Restore(br);
			m_Vertex.Restore(br);
			block.RestoreFooter(br);
		}

		[Description("Indicates whether the faces are filled")]
		public bool Filled
		{
			get { return m_bDrawShading; }
			set
			{
				if (m_bDrawShading == value)
					return;
				m_bDrawShading = value;
				OnPropertyValueChanged(this, null);
			}
		}

		[Description("Indicates whether the edges are drawn")]
		public bool ShowWireframe
		{
			get { return m_bDrawWireframe; }
			set
			{
				if (m_bDrawWireframe == value)
					return;
				m_bDrawWireframe = value;
				OnPropertyValueChanged(this, null);
			}
		}

		[Description("Indicates whether the vertices are drawn")]
		public bool ShowVertex
		{
			get { return m_bShowVertex; }
			set
			{
				if (m_bShowVertex == value)
					return;
				m_bShowVertex = value;
				OnPropertyValueChanged(this, null);
			}
		}

		[Description("Indicates whether the back faces are hidden")]
		public bool BackFaceCulling
		{
			get { return m_bCullFaces; }
			set
			{
				if (m_bCullFaces == value)
					return;
				m_bCullFaces = value;
				OnPropertyValueChanged(this, null);
			}
		}

		[Description("Indicates whether the faces are lit")]
		public bool Lighting
		{
			get { return m_bLighting; }
			set
			{
				if (m_bLighting == value)
					return;
				m_bLighting = value;
				OnPropertyValueChanged(this, null);
			}
		}

		[Description("The attribute of the edges")]
		public LineAttribute Wireframe
		{
			get { return m_Wireframe; }
		}

		[Description("The attribute of the vertices")]
		public PointAttribute Vertex
		{
			get { return m_Vertex; }
		}

		/// <summary>
		/// Same as Filled.
		/// </summary>
		internal bool ShowFaces
		{
			get { return m_bDrawShading; }
		}

		/// <summary>
		/// Same as BackFaceCulling.
		/// </summary>
		internal bool CullFaces
		{
			get { return m_bCullFaces; }
		}

		/// <summary>
		/// Same as Lighting.
		/// </summary>
		internal bool Lit
		{
			get { return m_bLighting; }
		}

		/// <summary>
		/// Polygon offset (factor, units) between faces and lines.
		/// </summary>
		internal Vector2f DepthOffset
		{
			get { return m_vOffset; }
		}

		/// <summary>
		/// How much the wireframe over faces is faded.
		/// </summary>
		internal int Transparency
		{
			get { return m_nTotalIntensityRenderAdjustment; }
		}

		/// <summary>
		/// Whether both sides are drawn, the opposite of BackFaceCulling.
		/// </summary>
		internal bool TwoSided
		{
			get { return !m_bCullFaces; }
			set { BackFaceCulling = !value; }
		}
	}
}
