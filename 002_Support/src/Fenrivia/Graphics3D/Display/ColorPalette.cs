using System.Windows.Forms;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Entities;
using Fenrivia.Graphics3D.CommandProcessor;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.License;

namespace Fenrivia.Graphics3D.Display
{
}
