namespace alnevan.galnelio.pdf.arrows
{
    /// <summary>
    /// Line endings of line and callout markups, named as PDF and XFDF write them (/LE, head, tail).
    /// </summary>
    public enum ArrowTypes
    {
        None,
        Square,
        Circle,
        Diamond,
        OpenArrow,
        ClosedArrow,
        Butt,
        ROpenArrow,
        RClosedArrow,
        Slash
    }
}
