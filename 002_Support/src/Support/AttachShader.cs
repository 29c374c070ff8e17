/*
 * Delegate taking two int object handles, a container and an attached one.
 */
namespace Support
{
	internal delegate void AttachShader(int containerObj, int attachedObj);
}
