/*
 * Adds no members to PrioritizedItem, and its constructor does only the base construction.
 */
namespace Support
{
	internal class PlaceholderTag : PrioritizedItem
	{
		
		#region Konstruktoren

		public PlaceholderTag()
		{
        }

		#endregion
	}
}
