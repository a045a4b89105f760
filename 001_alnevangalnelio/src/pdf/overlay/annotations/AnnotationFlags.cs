namespace alnevan.galnelio.pdf.overlay.annotations
{
    /// <summary>
    /// Annotation flags as XFDF names them in its comma separated flags attribute.
    /// </summary>
    public enum AnnotationFlags
    {
        Invisible,
        Hidden,
        Print,
        NoZoom,
        NoRotate,
        NoView,
        ReadOnly,
        Locked,
        ToggleNoView
    }
}
