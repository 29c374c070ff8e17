/*
 * Extends CircleEntity with start and end angles and points, all public fields.
 */
namespace Support {
    internal class ArcEntity : CircleEntity {
        public float StartAngle;
        public Fenrivia.Graphics3D.Base.Vector3f StartPoint, EndPoint;
        public float EndAngle;

        public ArcEntity() : base() {
        
        }
    }
}
