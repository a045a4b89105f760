/*
 * Element names for tree list view columns, plus DefaultWidth, the "*" width a column gets when
 * its Width is not given.
 */
namespace alnevan.galnelio.ui.loader
{
    public class TreeListViewColumnXml
    {
        // Node Names
        public const string Columns = nameof(Columns);
        public const string Column = nameof(Column);
        public const string Label = nameof(Label);
        public const string Value = nameof(Value);
        public const string Width = nameof(Width);
        public const string DefaultWidth = "*";
        public const string FieldDataType = nameof(FieldDataType);
    }
}
