/*
 * Describes where a visual sits in a grid: its row and column, how many rows and columns it spans,
 * and an optional horizontal and vertical alignment, all stored in its property collection.
 * Setters return this for chaining.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    public class Location : Propertied
    {
        public int Row()
        {
            // Unset grid values default to 1, so a fresh Location reads as row 1, column 1,
            // spanning one row and one column.
            return Properties.IntOrDefault(Names.Row, 1).Value;
        }

        public Location Row(int row)
        {
            // No range check is done here; any int, including zero or a negative value, is stored
            // as given.
            Properties.Int(Names.Row, row);
            return this;
        }

        public int RowSpan()
        {
            return Properties.IntOrDefault(Names.RowSpan, 1).Value;
        }

        public Location RowSpan(int rowSpan)
        {
            Properties.Int(Names.RowSpan, rowSpan);
            return this;
        }

        public int Column()
        {
            return Properties.IntOrDefault(Names.Column, 1).Value;
        }

        public Location Column(int column)
        {
            Properties.Int(Names.Column, column);
            return this;
        }

        public int ColumnSpan()
        {
            return Properties.IntOrDefault(Names.ColumnSpan, 1).Value;
        }

        public Location ColumnSpan(int columnSpan)
        {
            Properties.Int(Names.ColumnSpan, columnSpan);
            return this;
        }

        public HAlignment? HorizontalAlignment()
        {
            // Alignment has no default: it reads as null until set, and the setter accepts null.
            return Properties.EnumOrNull<HAlignment>(Names.HorizontalAlignment);
        }

        public Location HorizontalAlignment(HAlignment? horizontalAlignment)
        {
            Properties.Enum(Names.HorizontalAlignment, horizontalAlignment);
            return this;
        }

        public VAlignment? VerticalAlignment()
        {
            return Properties.EnumOrNull<VAlignment>(Names.VerticalAlignment);
        }

        public Location VerticalAlignment(VAlignment? verticalAlignment)
        {
            Properties.Enum(Names.VerticalAlignment, verticalAlignment);
            return this;
        }

        public Location() : base(Names.Location)
        {
        }

        public Location(PropertyCollection properties) : base(properties)
        {
        }

        private static class Names
        {
            public const string Location = nameof(Location);
            public const string Row = nameof(Row);
            public const string RowSpan = nameof(RowSpan);
            public const string Column = nameof(Column);
            public const string ColumnSpan = nameof(ColumnSpan);
            public const string HorizontalAlignment = nameof(HorizontalAlignment);
            public const string VerticalAlignment = nameof(VerticalAlignment);
        }
    }
}
