namespace Support
{
    /// <summary>
    /// A tolerance entity of a DXF drawing, as listed by <see cref="DxfReader.Tolerances"/>. The
    /// reader only keeps the list, so this type carries no data of its own here.
    /// </summary>
    internal class Tolerance
    {
    }
}
