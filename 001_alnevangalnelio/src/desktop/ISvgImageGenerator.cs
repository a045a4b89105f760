using System.Xml;
using alnevan.galnelio.pdf.pins;

namespace alnevan.galnelio.desktop
{
    /// <summary>
    /// Renders an SVG document to PNG bytes; the host registers one with PinSvgHelper.
    /// </summary>
    public interface ISvgImageGenerator
    {
        byte[] ImageFromDocument(XmlDocument document, PinSvgHelper.PIN pin, int size = 0);

        byte[] ImageFromDocument(XmlDocument document, PinSvgHelper.PIN pin, float width, float height);
    }
}
