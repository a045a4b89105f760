/*
 * Element names for the ColumnValues list, each ColumnValue entry, and its Value and VisibleWhen
 * children.
 */
namespace alnevan.galnelio.ui.loader
{
    public class TreeListViewColumnValueXml
    {
        // Node Names
        public const string ColumnValues = nameof(ColumnValues);
        public const string ColumnValue = nameof(ColumnValue);
        public const string Value = nameof(Value);
        public const string VisibleWhen = nameof(VisibleWhen);
    }
}
