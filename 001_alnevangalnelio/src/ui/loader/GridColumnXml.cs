/*
 * Shared XML names for grid columns and column groups. GridColumnLoader uses them as keys, and
 * GridColumnGroupLoader uses them as element names. DefaultValue holds an asterisk, the same value
 * GridControlSettingsXml uses for row heights.
 */
namespace alnevan.galnelio.ui.loader;

public class GridColumnXml {
  public const string Columns               = "Columns";
  public const string Column                = "Column";
  public const string ColumnGroups          = "ColumnGroups";
  public const string ColumnGroup           = "ColumnGroup";
  public const string ColumnSpan            = "ColumnSpan";
  public const string Width                 = "Width";
  public const string MinWidth              = "MinWidth";
  public const string MaxWidth              = "MaxWidth";
  public const string IsMultipleCurrencyOnly = "IsMultipleCurrencyOnly";

  public const string DefaultValue          = "*";
  public const string Label                 = "Label";
  public const string VisibilityMode        = "VisibilityMode";
  public const string VisibleWhen           = "VisibleWhen";

}
