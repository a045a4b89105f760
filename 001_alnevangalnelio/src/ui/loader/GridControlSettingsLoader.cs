/*
 * Converts GridControlSettings to and from one XML element. The settings hold a list of row height
 * strings and a list of GridColumn definitions. Rows are stored as Row children, each with a
 * Height attribute, under a Rows element. Columns are delegated to GridColumnLoader.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.ui.loader;

using alnevan.galnelio.loader;

public class GridControlSettingsLoader : LoaderBase<GridControlSettings>
{
    /// <summary>
    /// GridControlSettingsLoader constructor.
    /// </summary>
    public GridControlSettingsLoader() : base(GridControlSettingsXml.GridSettings, GridControlSettingsXml.GridSettings) { }

    protected override void createFromXml(XElement gridViewControlSettingsXml, GridControlSettings gridViewControlSettings)
    {
        // Descendants is used at both levels, so Row elements are found at any depth below any
        // Rows element. A Row without a Height attribute is stored as the asterisk default.
        foreach (var item in gridViewControlSettingsXml.Descendants(GridControlSettingsXml.Rows).Select(item => item).Descendants(GridControlSettingsXml.Row))
        {
            var height = (string)item.Attribute(GridControlSettingsXml.Height);
            gridViewControlSettings.Rows.Add(height ?? GridControlSettingsXml.DefaultValue);
        }

        var columns = gridViewControlSettingsXml.Element(GridControlSettingsXml.Columns);
        if (columns != null)
        {
            var loader = new GridColumnLoader();
            // Columns is replaced only when a Columns element exists. Rows, by contrast, are
            // appended to the existing list.
            gridViewControlSettings.Columns = loader.CreateListFromXml(columns).ToList();
        }
    }

    protected override void createXml(GridControlSettings gridViewControlSettings, XElement gridViewControlSettingsXml)
    {
        gridViewControlSettingsXml.Add(
            new XElement(GridControlSettingsXml.Rows, gridViewControlSettings.Rows.Select(row => new XElement(GridControlSettingsXml.Row, new XAttribute(GridControlSettingsXml.Height, row)))),
            new GridColumnLoader().CreateListXml(gridViewControlSettings.Columns));
    }
}
