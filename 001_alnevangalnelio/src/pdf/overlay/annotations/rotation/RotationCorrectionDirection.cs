namespace alnevan.galnelio.pdf.overlay.annotations.rotation
{
    /// <summary>
    /// A step of the rotation correction applied to a page's annotations.
    /// </summary>
    public enum RotationCorrectionDirection
    {
        Clockwise,
        AntiClockwise,
        Reset
    }
}
