/*
 * A plain holder of texture-mapping parameters with public fields only: numbers start at zero,
 * flags start false and references start null.
 */
namespace Support
{
	internal class TextureSettings
	{
		public float Strength = 0.0f;
		public bool IsEnabled = false;
		public float Threshold = 0.0f;
		public Drawable Source;
		public Controller Map = null;
		public bool IsInverted = false;
		public float Scale = 0.0f;
		public float OffsetU;
		public float OffsetV;
		public float RotationAngle;
		public float Weight = 0.0f;
		public float Bias = 0.0f;
	}
}
