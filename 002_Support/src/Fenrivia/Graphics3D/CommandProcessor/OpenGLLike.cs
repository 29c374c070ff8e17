namespace Fenrivia.Graphics3D.CommandProcessor
{
}
