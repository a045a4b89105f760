/*
 * Converts a GridColumn to and from XML under the Column and Columns names, using GridColumnXml
 * constants as keys for the scalar values. Position is delegated to PositionLoader, which is given
 * the column element itself rather than a separate child. The optional VisibleWhen conditions go
 * through a shared ConditionalLoader.
 */
using System.Xml.Linq;

namespace alnevan.galnelio.ui.loader;

using alnevan.galnelio.common;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

public class GridColumnLoader : LoaderBase<GridColumn>
{
    /// <summary>
    /// One ConditionalLoader is kept in a static field and shared by every GridColumnLoader
    /// instance and every call.
    /// </summary>
    private static ConditionalLoader _conditionalLoader = new();

    public GridColumnLoader() : base(GridColumnXml.Column, GridColumnXml.Columns) { }

    protected override void createFromXml(XElement gridColumnXml, GridColumn gridColumn)
    {
        gridColumn.Label = gridColumnXml.GetString(GridColumnXml.Label);
        // MaxWidth and MinWidth fall back to 0 when absent. The same 0 is passed as the default
        // argument when they are written.
        gridColumn.MaxWidth = gridColumnXml.GetLong(GridColumnXml.MaxWidth, 0);
        gridColumn.MinWidth = gridColumnXml.GetLong(GridColumnXml.MinWidth, 0);
        gridColumn.VisibilityMode = gridColumnXml.GetEnum(GridColumnXml.VisibilityMode, VisibilityMode.Default);
        gridColumn.IsMultipleCurrencyOnly = gridColumnXml.GetEnum(GridColumnXml.IsMultipleCurrencyOnly, BooleanType.Default);

        var loader = new PositionLoader();
        gridColumn.Position = loader.CreateFromParentXml(gridColumnXml);

        var visualWhen = gridColumnXml.Element(GridColumnXml.VisibleWhen);
        if (visualWhen != null)
        {
            gridColumn.VisibleWhen = GridColumnLoader._conditionalLoader.CreateListFromXml(visualWhen);
        }
    }

    protected override void createXml(GridColumn gridColumn, XElement gridColumnXml)
    {
        gridColumnXml.SetValue(GridColumnXml.Label, gridColumn.Label);
        gridColumnXml.SetValue(GridColumnXml.MinWidth, gridColumn.MinWidth, 0);
        gridColumnXml.SetValue(GridColumnXml.MaxWidth, gridColumn.MaxWidth, 0);
        gridColumnXml.SetValue(GridColumnXml.VisibilityMode, gridColumn.VisibilityMode.ToString());
        gridColumnXml.SetValue(GridColumnXml.IsMultipleCurrencyOnly, gridColumn.IsMultipleCurrencyOnly);

        var loader = new PositionLoader();
        loader.SetParentXml(gridColumnXml, gridColumn.Position);

        // VisibleWhen is written only when it holds at least one condition.
        if (gridColumn.VisibleWhen.Count > 0)
        {
            gridColumnXml.Add(GridColumnLoader._conditionalLoader.CreateXmlFromList(gridColumn.VisibleWhen, GridColumnXml.VisibleWhen));
        }
    }
}
