namespace netDxf.Entities
{
    /// <summary>
    /// The kinds of drawing entity that the Support DXF records report.
    /// </summary>
    internal enum EntityType
    {
        Line,
        Point,
        Circle,
        Arc,
        Polyline,
        LightWeightPolyline,
        PolylineVertex,
        PolyfaceMesh,
        Insert
    }
}
