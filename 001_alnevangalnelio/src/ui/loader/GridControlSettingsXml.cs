/*
 * Names for the grid settings element, its Rows and Row children and the Height attribute.
 * DefaultValue is the height given to a Row that has no Height attribute.
 */
namespace alnevan.galnelio.ui.loader;

public class GridControlSettingsXml
{
    public const string GridSettings    = "GridSettings";
    public const string Rows            = "Rows";
    public const string Row             = "Row";
    public const string Height          = "Height";
    public const string ColumnGroups    = "ColumnGroups";
    public const string ColumnGroup     = "ColumnGroup";
    public const string Columns         = "Columns";
    public const string Column          = "Column";
    public const string Width           = "Width";

    public const string DefaultValue    = "*";
}
