/*
 * The same one-int shape as ShaderAction, with the argument named shaderObj.
 */
namespace Support
{
	internal delegate void ShaderObjectAction(int shaderObj);
}
