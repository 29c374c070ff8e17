/*
 * Exposes a read-only Name, so implementers need only supply a getter.
 */
namespace Support
{
	internal interface INamed
	{
		string Name
		{
			get;
		}
	}
}
