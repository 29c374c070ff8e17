/*
 * Declares Marker, an empty class with no fields and only a parameterless constructor.
 */
namespace Support
{
    class Marker
    {
        public Marker()
        {
        }
    }
}
