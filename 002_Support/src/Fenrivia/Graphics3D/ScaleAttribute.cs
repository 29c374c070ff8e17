/*
 * Holds the scaling state of a 3D object: a reference size, a current scale factor and flags for
 * auto scaling and enabled scaling, with starting values read from the manifest loader in the
 * constructor. ApplyScale recomputes the factor from a current and a target size while auto
 * scaling is on. The property setters raise OnPropertyValueChanged only when a value really
 * changes, and for Scale and AutoScaling only when scaling is enabled. Copy, Save and Restore call
 * the base object's versions first, so base data precedes this block in the stream.
 */
using System;
using System.IO;
using Fenrivia.Graphics3D.Interfaces;

namespace Fenrivia.Graphics3D
{
	public class ScaleAttribute : Object
	{
		#region === Constant ===

		internal const uint DefaultFlags8	= 0;

		#endregion === Constant ===
		internal double referenceSize;
		internal double scale;
		internal bool	autoScaling;
		internal bool	useFlag;
		internal bool	scalingEnabled;
		internal bool	sizeChanged;

		/// <summary>
		/// Default constructor
		/// </summary>
		public ScaleAttribute()
		{
			referenceSize	= Support.Graphics3DManifestLoader.xgi(94765);

			scale	= Support.Graphics3DManifestLoader.xgi(94773);

			autoScaling	= Support.Graphics3DManifestLoader.hyd(94781) != 0;
		}
		/// <summary>
		/// True only when auto scaling and scaling are both on.
		/// </summary>
		internal bool CanScale()
		{
			if (AutoScaling)
			{
				return ScalingEnabled;
			}

			return false;
		}
		/// <summary>
		/// Example: currentSize 200, targetSize 50 and ReferenceSize 2 give 50 * 2 / 200 = 0.5. A
		/// current size of zero or less falls back to 1.0 instead of dividing by it. The field is
		/// written directly, so no change notification is raised.
		/// </summary>
		internal void ApplyScale(double currentSize, double targetSize)
		{
			if (!AutoScaling) 
			{ 
				return; 
			}

			if (currentSize > 0.0)
			{
				scale	= targetSize * ReferenceSize / currentSize;
			}
			else
			{
				scale	= 1.0;
			}
		}

		#region IObject Members

		public override void Copy(Interfaces.IObject source)
		{
			base.Copy(source);

			// The cast throws InvalidCastException when source is not a ScaleAttribute; useFlag
			// and scalingEnabled keep their own values.
			ScaleAttribute sa = (ScaleAttribute)source;
			referenceSize		= sa.ReferenceSize;
			scale	= sa.scale;
			autoScaling	= sa.autoScaling;

			OnPropertyValueChanged(this, null);
		}

		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);

			// Save Block
			SaveBlock xg	= new SaveBlock(bw, (uint)Support.Graphics3DManifestLoader.hyd(94757), Support.Graphics3DManifestLoaderAlt.hyh(30640));
			// Restore reads these five values back in this exact order and type with nothing
			// between them, so the two lists must change together.
			bw.Write(useFlag);
			bw.Write(ReferenceSize);
			bw.Write(Scale);
			bw.Write(AutoScaling);
			bw.Write(ScalingEnabled);

			// Footer
			xg.SaveFooter(bw);
		}

		public override void Restore(BinaryReader br)
		{
			base.Restore(br);

			// Restore Block
			RestoreBlock to	= new RestoreBlock(br, (uint)Support.Graphics3DManifestLoader.hyd(94761), Support.Graphics3DManifestLoaderAlt.hyh(30640));
			UseBool			= br.ReadBoolean();
			ReferenceSize	= br.ReadDouble();
			Scale			= br.ReadDouble();
			AutoScaling		= br.ReadBoolean();
			ScalingEnabled	= br.ReadBoolean();

			// Footer
			to.RestoreFooter(br);
		}
		
		#endregion

		#region Properties
		/// <summary>
		/// Indicates whether to use the scale factors
		/// </summary>
		public bool UseBool
		{
			get 
			{
				return useFlag;
			}
			set
			{
			}
		}
		/// <summary>
		/// Indicates whether scaling is enabled
		/// </summary>
		internal bool ScalingEnabled
		{
			get
			{
				return scalingEnabled;
			}
			set
			{
				if( value == scalingEnabled )
					return;

				bool canScale	= CanScale();

				// Set the new setting
				scalingEnabled	= value;
				OnPropertyValueChanged(this, null);
			}
		}
		internal double ReferenceSize
		{
			get
			{
				return referenceSize;
			}
			set
			{
				if( value == referenceSize )
					return;
				referenceSize	= value;
				OnPropertyValueChanged(this, null);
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
				if( value == scale )
					return;

				// Change the scale
				scale	= value;

				// A changed scale notifies listeners only when scaling is enabled and auto scaling
				// is off; otherwise the value is stored silently.
				if( ScalingEnabled )
				{
					if( !AutoScaling )
						OnPropertyValueChanged(this, null);
				}
			}
		}
		/// <summary>
		/// Flag indicating whether we are using auto scaling
		/// </summary>
		public bool AutoScaling
		{
			get
			{
				return autoScaling;
			}
			set
			{
				if( value == autoScaling )
					return;

				bool canScale	= CanScale();

				// Update the auto scaling flag
				autoScaling			= value;

				// Enable an update
				if( ScalingEnabled )
					OnPropertyValueChanged(this, null);
			}
		}
		#endregion
	}
}
