namespace Support
{
    /// <summary>
    /// A vertex of a <see cref="PolylineEntity"/>. The polyline only holds its vertices in a list,
    /// so this type carries no data of its own here.
    /// </summary>
    internal class Vertex
    {
    }
}
