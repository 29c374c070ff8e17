/*
 * Keeps a point set in which each point has a color key, either an integer index or a string
 * alias, with the kind chosen once in the constructor. A ColorTable turns those keys into drawn
 * colors. Adding points or changing the table only sets the dirty flag. Render then calls
 * ApplyColors to write one color per point, with the current alpha, before the base class draws.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;
using Graphics3D.OpenGL;
using Fenrivia.Graphics3D.Professional.UIControl.PropertyGrid;
using Fenrivia.Graphics3D.Professional.OpenGL;
using Fenrivia.Graphics3D.Professional.UIControl;
using Fenrivia.Graphics3D.Professional.UIControl.TreeAttribute;

namespace Fenrivia.Graphics3D.Professional.Display
{
	public class DisplayPointsWithColorTable : DisplayBasePoints, IMultiColored
	{
		/// <summary>
		/// Set once from the constructor; only the matching key array, colorNames or colorIndices,
		/// is created.
		/// </summary>
		internal bool useStringColors;
		internal DArray<int> colorIndices;
		internal DArray<string> colorNames;
		internal ColorTable colorTable = null;
		/// <summary>
		/// Alpha level the stored colors were last written with; a different level passed to Render
		/// forces a rebuild.
		/// </summary>
		internal byte currentLevel;
		internal bool colorTableDirty = false;

		public DisplayPointsWithColorTable(bool useAliasColor)
		{
			colorTableDirty = false;
			SetDotSize(PointsAttribute.DOTIMAGE_SMALL);
			useStringColors = useAliasColor;
			if (useStringColors)
			{
				colorNames = new DArray<string>();
			}
			else
			{
				colorIndices = new DArray<int>();
			}
			colorTable = new ColorTable();
			colorTable.PropertyValueChanged += new EventHandler(OnColorTableChanged);
			PointAttribute.IsSolid = true;
		}

		/// <summary>
		/// Ignored in alias mode, so no point is added and the key arrays stay in step with the
		/// positions.
		/// </summary>
		public virtual void AddPoint(Vector3 p, int index)
		{
			if (useStringColors)
			{
				return;
			}
			base.AddPoint(p);
			colorIndices.Add(index);
			_isChange = true;
		}

		/// <summary>
		/// Ignored in index mode; otherwise the alias is stored for lookup in the color table.
		/// </summary>
		public virtual void AddPoint(Vector3 p , string str)
		{
			if (!useStringColors)
			{
				return;
			}
			base.AddPoint(p);
			colorNames.Add(str);
			_isChange = true;
		}

		/// <summary>
		/// Returns the point's key as text: the alias itself, or the index formatted with ToString.
		/// </summary>
		public String GetColorIndex(uint index)
		{
			if (useStringColors)
			{
				return colorNames.Array[index];
			}
			else
			{
				return colorIndices.Array[index].ToString();
			}
		}

		internal override uint Render(Viewport a , byte b , uint c , bool d)
		{
			if (currentLevel != b)
			{
				_isChange = true;
			}
			if (_isChange)
			{
				ApplyColors(b);
			}
			return base.Render(a , b , c , d);
		}

		#region Interface for ColorTable
		public ColorTable ColorTable
		{
			get
			{
				return colorTable;
			}
			// Moves the change subscription from the old table to the new one and marks colors
			// dirty; setting the same table does nothing.
			set
			{
				if(colorTable == value)
				{
					return;
				}
				colorTable.PropertyValueChanged -= new EventHandler(OnColorTableChanged);				
				colorTable = value;
				colorTable.PropertyValueChanged += new EventHandler(OnColorTableChanged);;
				colorTableDirty = true;
				InvalidateColors();
			}
		}

		internal virtual void InvalidateColors()
		{
			_isChange = true;
		}

		internal void OnColorTableChanged(object sender , EventArgs e)
		{
			InvalidateColors();
		}
		#endregion

		/// <summary>
		/// Returns early when neither the alpha nor the dirty flag has changed. Otherwise each
		/// point gets the table color for its key, written over GetObjectSize(i) entries, and the
		/// flag is cleared.
		/// </summary>
		internal virtual void ApplyColors(byte alpha)
		{
			if(alpha != currentLevel)
			{
				_isChange = true;
			}
			if(!_isChange)
			{
				return;
			}
			currentLevel = alpha;

			AllocateColorArrays();
			
			for (int i = 0 ; i < GetObjectCount() ; i ++)
			{
				int size = GetObjectSize(i);
				Color color = Color.Black;
				if(useStringColors)
				{	
					string alias = colorNames.Array[i];
					color = colorTable.FindOrCreateColor( alias );
				}
				else
				{
					int index = colorIndices.Array[i];
					color = colorTable.FindOrCreateColor( index );
				}
				WriteColor(color , alpha , size );
			}

			_isChange = false;
		}

		/// <summary>
		/// Exposes the dirty flag, so callers can force or cancel a color rebuild on the next
		/// Render.
		/// </summary>
		internal bool ColorsPending
		{
			get { return _isChange; }
			set { _isChange = value; }
		}
	}
}
