/*
 * Mutable pair of integer coordinates with read/write properties.
 */
namespace Fenrivia.Graphics3D.Base
{
	public struct Vector2i {
		private int x,y;
		public Vector2i(int x,int y) {this.x=x;this.y=y;}
		public int X {get {return x; } set {x=value; }}
		public int Y {get {return y; } set {y=value; }}
	}
}
