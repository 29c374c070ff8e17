using System;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Xml.Schema;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Geometry;
using Fenrivia.Graphics3D.CommandProcessor;
using Fenrivia.Graphics3D.Display;
using Fenrivia.License;

namespace Fenrivia.Graphics3D.Math
{
}
