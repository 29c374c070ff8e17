namespace PolygonsExample
{
    /// <summary>
    /// The edit that a click in the 3D view performs, chosen with the form's buttons.
    /// </summary>
    public enum FormAction
    {
        None,
        ChangeElementColor,
        AddLabel,
        CopyObject,
        MoveObject,
        MoveVetex,
        Subdivide,
        SelectVertexByClosedPolyline,
        SelectPolygonByClosedPolyline
    }
}
