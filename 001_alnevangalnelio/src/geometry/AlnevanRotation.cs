namespace alnevan.galnelio.geometry
{
    /// <summary>
    /// Quarter-turn rotation of a PDF page, clockwise.
    /// </summary>
    public enum AlnevanRotation
    {
        Rotate0 = 0,
        Rotate90 = 1,
        Rotate180 = 2,
        Rotate270 = 3
    }
}
