/*
 * Empty class with only a public parameterless constructor.
 */
namespace Support
{
    internal class Sentinel
    {
        public Sentinel()
        {
        }
    }
}
