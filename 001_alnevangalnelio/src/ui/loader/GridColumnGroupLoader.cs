/*
 * Converts a GridColumnGroup to and from XML using the ColumnGroup and ColumnGroups names from
 * GridColumnXml. It carries a Label, a ColumnSpan and a VisibilityMode, and has no child elements.
 */
using System.Xml.Linq;

namespace alnevan.galnelio.ui.loader;

using alnevan.galnelio.common;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

public class GridColumnGroupLoader : LoaderBase<GridColumnGroup>
{
    /// <summary>
    /// GridColumnGroupLoader constructor.
    /// </summary>
    public GridColumnGroupLoader() : base(GridColumnXml.ColumnGroup, GridColumnXml.ColumnGroups) { }

    protected override void createFromXml(XElement gridColumnXml, GridColumnGroup gridColumnGroup)
    {
        gridColumnGroup.Label = gridColumnXml.GetString("Label");
        // A group with no ColumnSpan value is given a span of 1. VisibilityMode falls back to its
        // Default member.
        gridColumnGroup.ColumnSpan = gridColumnXml.GetInt("ColumnSpan", 1);
        gridColumnGroup.VisibilityMode = gridColumnXml.GetEnum("VisibilityMode", VisibilityMode.Default);
    }

    protected override void createXml(GridColumnGroup gridColumnGroup, XElement gridColumnXml)
    {
        gridColumnXml.SetValue("Label", gridColumnGroup.Label);
        gridColumnXml.SetValue("ColumnSpan", gridColumnGroup.ColumnSpan, 0);
        gridColumnXml.SetValue("VisibilityMode", gridColumnGroup.VisibilityMode.ToString());
    }
}
