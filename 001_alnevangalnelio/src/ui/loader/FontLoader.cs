namespace alnevan.galnelio.ui.loader;

using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.utility;

/// <summary>
/// Converts a font to and from a Font element.
/// </summary>
public class FontLoader
{
    /// <summary>
    /// Create a Font instance from Xml.
    /// </summary>
    public Font CreateFromXml(XElement fontXml)
    {
        // Missing values load as false, null and 0, the same values CreateXml leaves out.
        return new Font
        {
            IsBold      = fontXml.GetBool("IsBold"),
            IsItalic    = fontXml.GetBool("IsItalic"),
            Name        = fontXml.GetString("Name"),
            Size        = fontXml.GetDouble("Size")
        };
    }

    /// <summary>
    /// Given a Font instance, create the corresponding xml element.
    /// </summary>
    public XElement CreateXml(Font font)
    {
        var fontXml = new XElement("Font");
        fontXml.SetValue("IsBold", font.IsBold, false);
        fontXml.SetValue("IsItalic", font.IsItalic, false);
        fontXml.SetValue("Name", font.Name);
        // A size of 0 is treated as unset and is not written.
        fontXml.SetValue("Size", font.Size, 0d);
        return fontXml;
    }
}
