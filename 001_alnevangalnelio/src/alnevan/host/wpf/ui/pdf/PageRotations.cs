/*
 * Internal page rotation steps of 0, 90, 180 and 270 degrees, valued 0–3.
 */
namespace alnevan.host.wpf.ui.pdf;


internal enum PageRotations
{
    Rotate0,
    Rotate90,
    Rotate180,
    Rotate270
}
