namespace alnevan.galnelio.pdf.overlay.annotations
{
    /// <summary>
    /// The named colours a markup can be given.
    /// </summary>
    public enum AnnotationColors
    {
        Red,
        Green,
        Orange,
        Blue,
        Magenta,
        Lime,
        Yellow,
        Cyan,
        Purple,
        Black,
        White,
        Transparent
    }
}
