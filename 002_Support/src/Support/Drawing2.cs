/*
 * Holds drawing-wide settings and per-kind collections of layered records for the partial Drawing2
 * class. Each nested record type pairs one geometric object with a Layer and a priority byte,
 * taken from the layer's ColorIndex when not given. The records range-check that byte in their
 * Priority setters and in constructors that take it explicitly. Layer carries a name, colour
 * index, DXF line type and plot flag; it hashes on the first three and orders by name alone. The
 * outer fields keep the record lists, whose combined size ItemCount reports, next to validated
 * tolerance, line-type, colour and aspect-ratio settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Support
{
	internal partial class Drawing2
	{
		/// <summary>
		/// Ties a Point3D to a layer and a priority. The record classes that follow repeat this
		/// layout for other kinds of geometry.
		/// </summary>
		internal class EntityLayerRecord
		{
			private Point3D point;

			private Layer layer;

			/// <summary>
			/// The two-argument constructor fills this from the layer's colour index.
			/// </summary>
			private byte priority;

			internal Point3D Point
			{
				get
				{
					return point;
				}
				set
				{
					point = value;
				}
			}

			internal Layer Layer
			{
				get
				{
					return layer;
				}
				set
				{
					layer = value;
				}
			}

			internal byte Priority
			{
				get
				{
					return priority;
				}
				set
				{
					priority = value;
					// A value below the lower loader bound or above the upper one throws
					// ArgumentException, with the value placed between two loader strings in the
					// message.
					if (value < Graphics3DManifestLoader.hyd(50781) | value > Graphics3DManifestLoader.hyd(50785))
					{
						throw new ArgumentException(Graphics3DManifestLoaderAlt.hyh(15888) + value + Graphics3DManifestLoaderAlt.hyh(15931));
					}
				}
			}

			/// <summary>
			/// Priority is copied from the layer's ColorIndex without this class's range check. A
			/// null layer throws NullReferenceException here.
			/// </summary>
			internal EntityLayerRecord(Point3D point, Layer layer)
			{
				this.point = point;
				this.layer = layer;
				priority = layer.ColorIndex;
			}

			/// <summary>
			/// An explicit priority is stored and then checked against loader bounds in the same
			/// way as the setter.
			/// </summary>
			internal EntityLayerRecord(Point3D point, Layer layer, byte priority)
			{
				this.point = point;
				this.layer = layer;
				this.priority = priority;
				if (priority < Graphics3DManifestLoader.hyd(50789) | priority > Graphics3DManifestLoader.hyd(50793))
				{
					throw new ArgumentException(Graphics3DManifestLoaderAlt.hyh(15888) + priority + Graphics3DManifestLoaderAlt.hyh(15931));
				}
			}
		}

		/// <summary>
		/// Same layout as EntityLayerRecord, holding a PointEntity3.
		/// </summary>
		internal class PointLayerRecord
		{
			private PointEntity3 entity;

			private Layer layer;

			private byte priority;

			internal PointEntity3 Entity
			{
				get
				{
					return entity;
				}
				set
				{
					entity = value;
				}
			}

			internal Layer Layer
			{
				get
				{
					return layer;
				}
				set
				{
					layer = value;
				}
			}

			internal byte Priority
			{
				get
				{
					return priority;
				}
				set
				{
					priority = value;
					if (value < Graphics3DManifestLoader.hyd(50797) | value > Graphics3DManifestLoader.hyd(50801))
					{
						throw new ArgumentException(Graphics3DManifestLoaderAlt.hyh(15888) + value + Graphics3DManifestLoaderAlt.hyh(15931));
					}
				}
			}

			/// <summary>
			/// Priority comes from the layer's colour index, and a null layer throws
			/// NullReferenceException.
			/// </summary>
			internal PointLayerRecord(PointEntity3 entity, Layer layer)
			{
				this.entity = entity;
				this.layer = layer;
				priority = layer.ColorIndex;
			}

			internal PointLayerRecord(PointEntity3 entity, Layer layer, byte priority)
			{
				this.entity = entity;
				this.layer = layer;
				this.priority = priority;
				if (priority < Graphics3DManifestLoader.hyd(50805) | priority > Graphics3DManifestLoader.hyd(50809))
				{
					throw new ArgumentException(Graphics3DManifestLoaderAlt.hyh(15888) + priority + Graphics3DManifestLoaderAlt.hyh(15931));
				}
			}
		}

		/// <summary>
		/// Record for a Plane with a layer, priority and a double weight. Neither the constructors
		/// nor the Weight setter validate the weight.
		/// </summary>
		internal class WeightedLayerRecord
		{
			private Plane entity;

			private Layer layer;

			private byte priority;

			private double weight;

			internal double Weight
			{
				get
				{
					return weight;
				}
				set
				{
					weight = value;
				}
			}

			internal Plane Entity
			{
				get
				{
					return entity;
				}
				set
				{
					entity = value;
				}
			}

			internal Layer Layer
			{
				get
				{
					return layer;
				}
				set
				{
					layer = value;
				}
			}

			internal byte Priority
			{
				get
				{
					return priority;
				}
				set
				{
					priority = value;
					if (value < Graphics3DManifestLoader.hyd(50813) | value > Graphics3DManifestLoader.hyd(50817))
					{
						throw new ArgumentException(Graphics3DManifestLoaderAlt.hyh(15888) + value + Graphics3DManifestLoaderAlt.hyh(15931));
					}
				}
			}

			/// <summary>
			/// The weight is stored as given, and the priority follows the layer's colour index as
			/// in the other records.
			/// </summary>
			internal WeightedLayerRecord(Plane entity, Layer layer, double weight)
			{
				this.entity = entity;
				this.layer = layer;
				priority = layer.ColorIndex;
				this.weight = weight;
			}

			internal WeightedLayerRecord(Plane entity, Layer layer, double weight, byte priority)
			{
				this.entity = entity;
				this.layer = layer;
				this.priority = priority;
				this.weight = weight;
				if (priority < Graphics3DManifestLoader.hyd(50821) | priority > Graphics3DManifestLoader.hyd(50825))
				{
					throw new ArgumentException(Graphics3DManifestLoaderAlt.hyh(15888) + priority + Graphics3DManifestLoaderAlt.hyh(15931));
				}
			}
		}

		/// <summary>
		/// Same layout as EntityLayerRecord, holding a geometry Triangle.
		/// </summary>
		internal class TriangleLayerRecord
		{
			private Fenrivia.Graphics3D.Geometry.Triangle triangle;

			private Layer layer;

			private byte priority;

			internal Fenrivia.Graphics3D.Geometry.Triangle Triangle
			{
				get
				{
					return triangle;
				}
				set
				{
					triangle = value;
				}
			}

			internal Layer Layer
			{
				get
				{
					return layer;
				}
				set
				{
					layer = value;
				}
			}

			internal byte Priority
			{
				get
				{
					return priority;
				}
				set
				{
					priority = value;
					if (value < Graphics3DManifestLoader.hyd(50829) | value > Graphics3DManifestLoader.hyd(50833))
					{
						throw new ArgumentException(Graphics3DManifestLoaderAlt.hyh(15888) + value + Graphics3DManifestLoaderAlt.hyh(15931));
					}
				}
			}

			internal TriangleLayerRecord(Fenrivia.Graphics3D.Geometry.Triangle triangle, Layer layer)
			{
				this.triangle = triangle;
				this.layer = layer;
				priority = layer.ColorIndex;
			}

			internal TriangleLayerRecord(Fenrivia.Graphics3D.Geometry.Triangle triangle, Layer layer, byte priority)
			{
				this.triangle = triangle;
				this.layer = layer;
				this.priority = priority;
				if (priority < Graphics3DManifestLoader.hyd(50837) | priority > Graphics3DManifestLoader.hyd(50841))
				{
					throw new ArgumentException(Graphics3DManifestLoaderAlt.hyh(15888) + priority + Graphics3DManifestLoaderAlt.hyh(15931));
				}
			}
		}

		/// <summary>
		/// Same layout as EntityLayerRecord, holding a SurfaceEntity.
		/// </summary>
		internal class SurfaceLayerRecord
		{
			private SurfaceEntity surface;

			private Layer layer;

			private byte priority;

			internal SurfaceEntity Surface
			{
				get
				{
					return surface;
				}
				set
				{
					surface = value;
				}
			}

			internal Layer Layer
			{
				get
				{
					return layer;
				}
				set
				{
					layer = value;
				}
			}

			internal byte Priority
			{
				get
				{
					return priority;
				}
				set
				{
					priority = value;
					if (value < Graphics3DManifestLoader.hyd(50845) | value > Graphics3DManifestLoader.hyd(50849))
					{
						throw new ArgumentException(Graphics3DManifestLoaderAlt.hyh(15888) + value + Graphics3DManifestLoaderAlt.hyh(15931));
					}
				}
			}

			internal SurfaceLayerRecord(SurfaceEntity surface, Layer layer)
			{
				this.surface = surface;
				this.layer = layer;
				priority = layer.ColorIndex;
			}

			internal SurfaceLayerRecord(SurfaceEntity surface, Layer layer, byte priority)
			{
				this.surface = surface;
				this.layer = layer;
				this.priority = priority;
				if (priority < Graphics3DManifestLoader.hyd(50853) | priority > Graphics3DManifestLoader.hyd(50857))
				{
					throw new ArgumentException(Graphics3DManifestLoaderAlt.hyh(15888) + priority + Graphics3DManifestLoaderAlt.hyh(15931));
				}
			}
		}

		/// <summary>
		/// Same layout as EntityLayerRecord, holding a SolidEntity.
		/// </summary>
		internal class SolidLayerRecord
		{
			private SolidEntity solid;

			private Layer layer;

			private byte priority;

			internal SolidEntity Solid
			{
				get
				{
					return solid;
				}
				set
				{
					solid = value;
				}
			}

			internal Layer Layer
			{
				get
				{
					return layer;
				}
				set
				{
					layer = value;
				}
			}

			internal byte Priority
			{
				get
				{
					return priority;
				}
				set
				{
					priority = value;
					if (value < Graphics3DManifestLoader.hyd(50861) | value > Graphics3DManifestLoader.hyd(50865))
					{
						throw new ArgumentException(Graphics3DManifestLoaderAlt.hyh(15888) + value + Graphics3DManifestLoaderAlt.hyh(15931));
					}
				}
			}

			internal SolidLayerRecord(SolidEntity solid, Layer layer)
			{
				this.solid = solid;
				this.layer = layer;
				priority = layer.ColorIndex;
			}

			internal SolidLayerRecord(SolidEntity solid, Layer layer, byte priority)
			{
				this.solid = solid;
				this.layer = layer;
				this.priority = priority;
				if (priority < Graphics3DManifestLoader.hyd(50869) | priority > Graphics3DManifestLoader.hyd(50873))
				{
					throw new ArgumentException(Graphics3DManifestLoaderAlt.hyh(15888) + priority + Graphics3DManifestLoaderAlt.hyh(15931));
				}
			}
		}

		/// <summary>
		/// Same layout as EntityLayerRecord, holding a ShapeEntity.
		/// </summary>
		internal class ShapeLayerRecord
		{
			private ShapeEntity shape;

			private Layer layer;

			private byte priority;

			internal ShapeEntity Shape
			{
				get
				{
					return shape;
				}
				set
				{
					shape = value;
				}
			}

			internal Layer Layer
			{
				get
				{
					return layer;
				}
				set
				{
					layer = value;
				}
			}

			internal byte Priority
			{
				get
				{
					return priority;
				}
				set
				{
					priority = value;
					if (value < Graphics3DManifestLoader.hyd(50877) | value > Graphics3DManifestLoader.hyd(50881))
					{
						throw new ArgumentException(Graphics3DManifestLoaderAlt.hyh(15888) + value + Graphics3DManifestLoaderAlt.hyh(15931));
					}
				}
			}

			internal ShapeLayerRecord(ShapeEntity shape, Layer layer)
			{
				this.shape = shape;
				this.layer = layer;
				priority = layer.ColorIndex;
			}

			internal ShapeLayerRecord(ShapeEntity shape, Layer layer, byte priority)
			{
				this.shape = shape;
				this.layer = layer;
				this.priority = priority;
				if (priority < Graphics3DManifestLoader.hyd(50885) | priority > Graphics3DManifestLoader.hyd(50889))
				{
					throw new ArgumentException(Graphics3DManifestLoaderAlt.hyh(15888) + priority + Graphics3DManifestLoaderAlt.hyh(15931));
				}
			}
		}

		/// <summary>
		/// Named style settings tied to a layer. Origin and LineScale start from loader values,
		/// Scale starts at zero, and only the Priority setter validates its input.
		/// </summary>
		public class DrawingStyle
		{
			public enum StyleOption
			{
				Mode0,
				Mode1,
				Mode2,
				Mode3,
				Mode4
			}

			public enum StyleVariant
			{
				Variant0,
				Variant1,
				Variant2,
				Variant3
			}

			private string label;

			/// <summary>
			/// Field initialisers run for both constructors; the three-argument constructor then
			/// overwrites origin and lineScale.
			/// </summary>
			private Point3D origin = new Point3D(Graphics3DManifestLoader.xgi(50901), Graphics3DManifestLoader.xgi(50909), Graphics3DManifestLoader.xgi(50917));

			private double lineScale = Graphics3DManifestLoader.xgi(50925);

			private double scale;

			private bool isLocked;

			private bool isFrozen;

			private StyleOption option;

			private StyleVariant variant;

			private Layer layer;

			private byte priority;

			public string Label
			{
				get
				{
					return label;
				}
				set
				{
					label = value;
				}
			}

			public Point3D Origin
			{
				get
				{
					return origin;
				}
				set
				{
					origin = value;
				}
			}

			public double LineScale
			{
				get
				{
					return lineScale;
				}
				set
				{
					lineScale = value;
				}
			}

			public double Scale
			{
				get
				{
					return scale;
				}
				set
				{
					scale = value;
				}
			}

			public bool IsLocked
			{
				get
				{
					return isLocked;
				}
				set
				{
					isLocked = value;
				}
			}

			public bool IsFrozen
			{
				get
				{
					return isFrozen;
				}
				set
				{
					isFrozen = value;
				}
			}

			public StyleOption Option
			{
				get
				{
					return option;
				}
				set
				{
					option = value;
				}
			}

			public StyleVariant Variant
			{
				get
				{
					return variant;
				}
				set
				{
					variant = value;
				}
			}

			public Layer Layer
			{
				get
				{
					return layer;
				}
				set
				{
					layer = value;
				}
			}

			public byte Priority
			{
				get
				{
					return priority;
				}
				set
				{
					priority = value;
					// Same loader-bounded range check as the record classes, throwing
					// ArgumentException with the rejected value in the message.
					if (value < Graphics3DManifestLoader.hyd(50893) | value > Graphics3DManifestLoader.hyd(50897))
					{
						throw new ArgumentException(Graphics3DManifestLoaderAlt.hyh(15888) + value + Graphics3DManifestLoaderAlt.hyh(15931));
					}
				}
			}

			/// <summary>
			/// Keeps the initialiser values for origin and line scale, and leaves priority at zero.
			/// </summary>
			public DrawingStyle(string label, Layer layer)
			{
				this.label = label;
				this.layer = layer;
			}

			/// <summary>
			/// Replaces origin and line scale with a second set of loader values. The priority is
			/// stored without the range check the setter applies.
			/// </summary>
			public DrawingStyle(string label, Layer layer, byte priority)
			{
				origin = new Point3D(Graphics3DManifestLoader.xgi(50933), Graphics3DManifestLoader.xgi(50941), Graphics3DManifestLoader.xgi(50949));
				lineScale = Graphics3DManifestLoader.xgi(50957);
				this.label = label;
				this.layer = layer;
				this.priority = priority;
			}
		}

		public partial class Layer : IComparable<Layer>
		{
			/// <summary>
			/// Underlying values run from 0 to 3 in declaration order, so an unset lineType is
			/// CONTINUOUS.
			/// </summary>
			public enum DxfLineType
			{
				CONTINUOUS,
				HIDDEN,
				DASHDOT,
				CENTER
			}

			private string name;

			/// <summary>
			/// Default colour index from the loader, kept by the single-argument constructor.
			/// </summary>
			private byte colorIndex = (byte)Graphics3DManifestLoader.hyd(51001);

			private DxfLineType lineType;

			private bool isPlottable;

			public string Name
			{
				get
				{
					return name;
				}
				set
				{
					name = value;
				}
			}

			public byte ColorIndex
			{
				get
				{
					return colorIndex;
				}
				set
				{
					colorIndex = value;
					// Throws ArgumentException when the byte falls outside the loader bounds.
					if (value < Graphics3DManifestLoader.hyd(50965) | value > Graphics3DManifestLoader.hyd(50969))
					{
						throw new ArgumentException(Graphics3DManifestLoaderAlt.hyh(15888) + value + Graphics3DManifestLoaderAlt.hyh(15931));
					}
				}
			}

			public DxfLineType LineType
			{
				get
				{
					return lineType;
				}
				set
				{
					lineType = value;
				}
			}

			public bool IsPlottable
			{
				get
				{
					return isPlottable;
				}
				set
				{
					isPlottable = value;
				}
			}

			/// <summary>
			/// XOR of the name, colour and line-type hashes; a null name throws
			/// NullReferenceException. To stay consistent with Equals, AreEqual must not call two
			/// layers equal when they differ in any of these three members.
			/// </summary>
			public override int GetHashCode()
			{
				int nameHash = name.GetHashCode();
				int colorHash = colorIndex.GetHashCode();
				int lineTypeHash = lineType.GetHashCode();
				return nameHash ^ colorHash ^ lineTypeHash;
			}

			/// <summary>
			/// The cast throws InvalidCastException for a non-Layer argument; the comparison itself
			/// is delegated to AreEqual.
			/// </summary>
			public override bool Equals(object obj)
			{
				return AreEqual(this, (Layer)obj);
			}

			/// <summary>
			/// Orders by name only, using the string's culture-sensitive CompareTo, so layers with
			/// equal names compare as 0 even when colour or line type differ. A null argument
			/// throws NullReferenceException.
			/// </summary>
			public int CompareTo(Layer layer)
			{
				return name.CompareTo(layer.name);
			}

			/// <summary>
			/// Keeps the default colour index, the CONTINUOUS line type and a false plot flag.
			/// </summary>
			public Layer(string name)
			{
				this.name = name;
			}

			/// <summary>
			/// The argument replaces the colour index and is then range-checked, throwing
			/// ArgumentException outside the loader bounds.
			/// </summary>
			public Layer(string name, byte colorIndex)
			{
				this.colorIndex = (byte)Graphics3DManifestLoader.hyd(51005);
				this.name = name;
				this.colorIndex = colorIndex;
				if (this.colorIndex < Graphics3DManifestLoader.hyd(51009) | this.colorIndex > Graphics3DManifestLoader.hyd(51013))
				{
					throw new ArgumentException(Graphics3DManifestLoaderAlt.hyh(15888) + this.colorIndex + Graphics3DManifestLoaderAlt.hyh(15931));
				}
			}

			/// <summary>
			/// Same as the two-argument form, and also sets the line type.
			/// </summary>
			public Layer(string name, byte colorIndex, DxfLineType lineType)
			{
				this.colorIndex = (byte)Graphics3DManifestLoader.hyd(51017);
				this.name = name;
				this.colorIndex = colorIndex;
				this.lineType = lineType;
				if (this.colorIndex < Graphics3DManifestLoader.hyd(51021) | this.colorIndex > Graphics3DManifestLoader.hyd(51025))
				{
					throw new ArgumentException(Graphics3DManifestLoaderAlt.hyh(15888) + this.colorIndex + Graphics3DManifestLoaderAlt.hyh(15931));
				}
			}
		}

		private double thickness;

		private bool isActive;

		/// <summary>
		/// Initial tolerance from the loader. The setter rejects values at or below a loader bound.
		/// </summary>
		private double tolerance = Graphics3DManifestLoader.xgi(50717);

		private int lineTypeCode = Graphics3DManifestLoader.hyd(50725);

		private NumberFormatInfo numberFormat = new NumberFormatInfo();

		/// <summary>
		/// Drawing-level colour index, an int separate from Layer's byte ColorIndex, checked by the
		/// ColorIndex setter below.
		/// </summary>
		private int colorIndex = Graphics3DManifestLoader.hyd(50729);

		/// <summary>
		/// Initial aspect ratio from the loader. The constructor may replace it with a value
		/// derived from the monitor.
		/// </summary>
		private double aspectRatio = Graphics3DManifestLoader.xgi(50733);

		private Coordinate3 tint = new Coordinate3(Graphics3DManifestLoader.xgi(50741), Graphics3DManifestLoader.xgi(50749), Graphics3DManifestLoader.xgi(50757));

		/// <summary>
		/// Per-kind record lists, created empty with each instance.
		/// </summary>
		private List<EntityLayerRecord> entityRecords = new List<EntityLayerRecord>();

		private List<PointLayerRecord> pointRecords = new List<PointLayerRecord>();

		private List<WeightedLayerRecord> weightedRecords = new List<WeightedLayerRecord>();

		private List<TriangleLayerRecord> triangleRecords = new List<TriangleLayerRecord>();

		private List<SurfaceLayerRecord> surfaceRecords = new List<SurfaceLayerRecord>();

		private List<SolidLayerRecord> solidRecords = new List<SolidLayerRecord>();

		private List<ShapeLayerRecord> shapeRecords = new List<ShapeLayerRecord>();

		private List<DrawingStyle> styles = new List<DrawingStyle>();

		private bool disposed;

		public bool IsActive
		{
			get
			{
				return isActive;
			}
			set
			{
				isActive = value;
			}
		}

		public int ItemCount
		{
			get
			{
				// Starts at a loader value and adds the sizes of the seven record lists. The
				// styles list is not counted.
				int count = Graphics3DManifestLoader.hyd(49633);
				count += entityRecords.Count;
				count += pointRecords.Count;
				count += weightedRecords.Count;
				count += triangleRecords.Count;
				count += surfaceRecords.Count;
				count += solidRecords.Count;
				return count + shapeRecords.Count;
			}
		}

		public double Tolerance
		{
			get
			{
				return tolerance;
			}
			set
			{
				tolerance = value;
				// Rejects any tolerance at or below the loader bound with
				// ArgumentOutOfRangeException.
				if (tolerance <= Graphics3DManifestLoader.xgi(49637))
				{
					throw new ArgumentOutOfRangeException(Graphics3DManifestLoaderAlt.hyh(13986));
				}
			}
		}

		public int LineTypeCode
		{
			get
			{
				return lineTypeCode;
			}
			set
			{
				lineTypeCode = value;
				// Accepts 0 or any of fourteen loader-supplied codes; every other value throws
				// ArgumentOutOfRangeException.
				if (lineTypeCode != 0 && lineTypeCode != Graphics3DManifestLoader.hyd(49645) && lineTypeCode != Graphics3DManifestLoader.hyd(49649) && lineTypeCode != Graphics3DManifestLoader.hyd(49653) && lineTypeCode != Graphics3DManifestLoader.hyd(49657) && lineTypeCode != Graphics3DManifestLoader.hyd(49661) && lineTypeCode != Graphics3DManifestLoader.hyd(49665) && lineTypeCode != Graphics3DManifestLoader.hyd(49669) && lineTypeCode != Graphics3DManifestLoader.hyd(49673) && lineTypeCode != Graphics3DManifestLoader.hyd(49677) && lineTypeCode != Graphics3DManifestLoader.hyd(49681) && lineTypeCode != Graphics3DManifestLoader.hyd(49685) && lineTypeCode != Graphics3DManifestLoader.hyd(49689) && lineTypeCode != Graphics3DManifestLoader.hyd(49693) && lineTypeCode != Graphics3DManifestLoader.hyd(49697))
				{
					throw new ArgumentOutOfRangeException(Graphics3DManifestLoaderAlt.hyh(14061));
				}
			}
		}

		public double Thickness
		{
			get
			{
				return thickness;
			}
			set
			{
				thickness = value;
			}
		}

		public int ColorIndex
		{
			get
			{
				return colorIndex;
			}
			set
			{
				colorIndex = value;
				// Values outside the loader bounds throw ArgumentOutOfRangeException.
				if (colorIndex < Graphics3DManifestLoader.hyd(49701) || colorIndex > Graphics3DManifestLoader.hyd(49705))
				{
					throw new ArgumentOutOfRangeException(Graphics3DManifestLoaderAlt.hyh(14235));
				}
			}
		}

		public Coordinate3 Tint
		{
			get
			{
				return tint;
			}
			set
			{
				tint = value;
			}
		}

		public double AspectRatio
		{
			get
			{
				return aspectRatio;
			}
			set
			{
				aspectRatio = value;
				// A ratio below the loader threshold is replaced by the primary monitor's width
				// over height, divided by a loader factor. Height is cast to double so the
				// division is not integer division. Example: a 1920×1080 screen gives 1920/1080 ≈
				// 1.778 before that factor.
				if (aspectRatio < Graphics3DManifestLoader.xgi(49709))
				{
					Size primaryMonitorSize = SystemInformation.PrimaryMonitorSize;
					aspectRatio = primaryMonitorSize.Width / (double)primaryMonitorSize.Height / Graphics3DManifestLoader.xgi(49717);
				}
			}
		}

		public Drawing2()
		{
			// The decimal separator comes from the loader and grouping is turned off with an empty
			// separator. A fresh NumberFormatInfo is culture-independent, so numbers formatted
			// with it do not follow the current culture.
			numberFormat.NumberDecimalSeparator = Graphics3DManifestLoaderAlt.hyh(9729);
			numberFormat.NumberGroupSeparator = "";
			// Applies the same monitor-based substitution as the AspectRatio setter to the
			// initialiser value.
			if (aspectRatio < Graphics3DManifestLoader.xgi(50765))
			{
				Size primaryMonitorSize = SystemInformation.PrimaryMonitorSize;
				aspectRatio = primaryMonitorSize.Width / (double)primaryMonitorSize.Height / Graphics3DManifestLoader.xgi(50773);
			}
		}

		~Drawing2()
		{
			// The finalizer passes the loader-derived flag to Dispose.
			Dispose(Graphics3DManifestLoader.hyd(48601) != 0);
		}
	}
}
