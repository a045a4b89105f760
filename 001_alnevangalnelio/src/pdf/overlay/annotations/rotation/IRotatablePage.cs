using alnevan.galnelio.geometry;

namespace alnevan.galnelio.pdf.overlay.annotations.rotation
{
    /// <summary>
    /// The page control a PageRotationEngine is bound to: its rotations, zoom and unscaled size.
    /// </summary>
    public interface IRotatablePage
    {
        AlnevanRotation PageRotation { get; }

        AlnevanRotation InternalPageRotation { get; }

        double ZoomLevel { get; }

        AlnevanSize FullSizePageSize { get; }
    }
}
