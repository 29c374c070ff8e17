/*
 * The same types as GetAttachedShaders, with the first parameter named program.
 */
namespace Support
{
	internal delegate void GetAttachedShadersAlt(int program, int maxCount, ref int count, ref int obj);
}
