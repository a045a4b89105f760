/*
 * Static helpers that turn a GridStyle into an XML element and back. They handle FontStyle,
 * FontSize and an optional EnabledWhen condition list, which goes through a new ConditionalLoader
 * each time. There is no base class here, and the GridStyle element name is fixed in
 * CreateGridStyleXml.
 */
using System.Xml.Linq;

using alnevan.galnelio.condition.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader;

public static class GridStyleLoader
{
    public static GridStyle CreateGridStyleFromXml(XElement gridStyleXml)
    {
        var gridStyle       = new GridStyle();
        gridStyle.FontStyle = gridStyleXml.GetString("FontStyle", "Normal");
        gridStyle.FontSize  = gridStyleXml.GetDouble(ControlXml.FontSize, default);
        if (gridStyleXml.Element("EnabledWhen") != null)
        {
            var enabledLoader       = new ConditionalLoader();
            gridStyle.EnabledWhen   = enabledLoader.CreateListFromXml(gridStyleXml.Element("EnabledWhen"));
        }
        return gridStyle;
    }

    public static XElement CreateGridStyleXml(GridStyle gridStyle)
    {
        var gridStyleXml = new XElement("GridStyle");
        gridStyleXml.SetValue("FontStyle", gridStyle.FontStyle, null);
        gridStyleXml.SetValue("FontSize", gridStyle.FontSize, default);
        // EnabledWhen is written only when it is non-null and holds at least one condition. On
        // reading, it is filled only when the EnabledWhen element exists.
        if (gridStyle.EnabledWhen is not null && gridStyle.EnabledWhen.Count > 0)
        {
            var enabledLoader = new ConditionalLoader();
            gridStyleXml.Add(enabledLoader.CreateXmlFromList(gridStyle.EnabledWhen, "EnabledWhen"));
        }
        return gridStyleXml;
    }
}
