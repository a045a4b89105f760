using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// SizeLoader is a helper class that loads and saves
    /// Size data from/to XML.
    /// </summary>
    public class SizeLoader
    {
        /// <summary>
        /// Creates a Size from the parent XML element.
        /// </summary>
        /// <param name="parentXml">Parent XML to create Size from.</param>
        /// <returns>The Size read from the XML.</returns>
        public Size CreateFromParentXml(XElement parentXml)
        {
            // Width and Height are kept as strings, not numbers, so they are read and written
            // exactly as the text in the XML.
            return new Size()
            {
                Width = parentXml.GetString(SizeXml.Width),
                Height = parentXml.GetString(SizeXml.Height)
            };
        }

        /// <summary>
        /// Creates the Size XML from the Size.
        /// </summary>
        /// <param name="parentXml">XML to populate.</param>
        /// <param name="size">Size to create XML from.</param>
        public void SetParentXml(XElement parentXml, Size size)
        {
            // Both are written straight into the parent element beside the position fields, not in
            // a nested Size element.
            parentXml.SetValue(SizeXml.Width, size.Width);
            parentXml.SetValue(SizeXml.Height, size.Height);
        }
    }
}
