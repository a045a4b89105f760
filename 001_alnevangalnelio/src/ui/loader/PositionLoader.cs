using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// PositionLoader is a helper class that loads and saves
    /// Position XML.
    /// </summary>
    public class PositionLoader
    {
        /// <summary>
        /// Creates a new Position from the XML Element specified.
        /// </summary>
        /// <param name="parentXml">XML to load the Position from.</param>
        /// <returns>A defined Position</returns>
        public Position CreateFromParentXml(XElement parentXml)
        {
            // Every number is read with GetInt's plain default, so a missing Column or Span comes
            // back as that default rather than failing.
            Position position = new Position()
            {
                AbsoluteX = parentXml.GetInt(PositionXml.AbsoluteX),
                AbsoluteY = parentXml.GetInt(PositionXml.AbsoluteY),
                Column = parentXml.GetInt(PositionXml.Column),
                ColumnSpan = parentXml.GetInt(PositionXml.ColumnSpan),
                Row = parentXml.GetInt(PositionXml.Row),
                RowSpan = parentXml.GetInt(PositionXml.RowSpan),
                HorizontalAlignment = EnumHelper<HorizontalAlignment>.Parse(
                    parentXml.GetString(PositionXml.HorizontalAlignment),
                    HorizontalAlignment.Default),
                VerticalAlignment = EnumHelper<VerticalAlignment>.Parse(
                    parentXml.GetString(PositionXml.VerticalAlignment),
                    VerticalAlignment.Default)
            };

            // Margin and Size are read from the same parent element as the position fields, not
            // from a nested Position element.
            MarginLoader marginLoader = new MarginLoader();
            position.Margin = marginLoader.CreateFromParentXml(parentXml);

            SizeLoader sizeLoader = new SizeLoader();
            position.Size = sizeLoader.CreateFromParentXml(parentXml);

            return position;
        }

        /// <summary>
        /// Adds a new Position defined within the Parent Element
        /// </summary>
        /// <param name="parentXml">Parent XElement to add the Position to.</param>
        /// <param name="position">Position to populate the XML with.</param>
        public void SetParentXml(XElement parentXml,
            Position position)
        {
            parentXml.SetValue(PositionXml.AbsoluteX, position.AbsoluteX);
            parentXml.SetValue(PositionXml.AbsoluteY, position.AbsoluteY);
            parentXml.SetValue(PositionXml.Column, position.Column);
            parentXml.SetValue(PositionXml.ColumnSpan, position.ColumnSpan);
            parentXml.SetValue(PositionXml.Row, position.Row);
            parentXml.SetValue(PositionXml.RowSpan, position.RowSpan);
            // Alignments are written as enum names with the Default name as the default, matching
            // the fallback used when reading.
            parentXml.SetValue(PositionXml.HorizontalAlignment,
                position.HorizontalAlignment.ToString(),
                HorizontalAlignment.Default.ToString());
            parentXml.SetValue(PositionXml.VerticalAlignment,
                position.VerticalAlignment.ToString(),
                VerticalAlignment.Default.ToString());

            // Margin and Size write into the same parent, so their element names must not clash
            // with the position names.
            MarginLoader marginLoader = new MarginLoader();
            marginLoader.SetParentXml(parentXml, position.Margin);

            SizeLoader sizeLoader = new SizeLoader();
            sizeLoader.SetParentXml(parentXml, position.Size);
        }
    }

    /// <summary>
    /// XML entities used for parsing and generating XML for the
    /// Position definition.
    /// </summary>
    public static class PositionXml
    {
        public static readonly XName AbsoluteX = "AbsoluteX";
        public static readonly XName AbsoluteY = "AbsoluteY";
        public static readonly XName Column = "Column";
        public static readonly XName ColumnSpan = "ColumnSpan";
        public static readonly XName Row = "Row";
        public static readonly XName RowSpan = "RowSpan";
        public static readonly XName HorizontalAlignment = "HorizontalAlignment";
        public static readonly XName VerticalAlignment = "VerticalAlignment";
        public static readonly XName Position = "Position";
    }
}
