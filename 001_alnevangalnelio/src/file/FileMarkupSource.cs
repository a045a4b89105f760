namespace alnevan.galnelio.file
{
    /// <summary>
    /// The tool a file's markup was made with, as AnnotationHelper tells it from the markup's root.
    /// </summary>
    public enum FileMarkupSource
    {
        Default,
        PDFTron,
        BlueBeam
    }
}
