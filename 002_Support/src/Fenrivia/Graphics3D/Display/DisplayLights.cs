using System.Windows.Forms;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Entities;
using Fenrivia.Graphics3D.Professional.D3d;
using Fenrivia.Graphics3D.CommandProcessor;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.Controls;
using Fenrivia.Graphics3D.Geometry;
using Fenrivia.Graphics3D.Professional.Entities;
using Fenrivia.License;

namespace Fenrivia.Graphics3D.Display
{
}
