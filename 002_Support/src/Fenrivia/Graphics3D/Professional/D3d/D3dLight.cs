using System.Windows.Forms;

using Fenrivia.Graphics3D.Entities;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Display;
using Fenrivia.Graphics3D.CommandProcessor;
using Fenrivia.Graphics3D.Controls;
using Fenrivia.License;
using Fenrivia.Graphics3D.Interfaces;

namespace Fenrivia.Graphics3D.Professional.D3d
{
}
