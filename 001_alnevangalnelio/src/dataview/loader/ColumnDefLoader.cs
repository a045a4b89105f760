/*
 * Converts a ColumnDef to and from XML: name and label, an optional nested control handled by
 * ControlLoader, and optional print settings. Each optional part is written only when set and read
 * only when its element is present, so a missing control or missing print settings stays null
 * after a round trip.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.dataview.loader
{
    public class ColumnDefLoader
    {
        /// <summary>
        /// XML names shared by the reader and the writer, so both sides use the same spelling.
        /// </summary>
        private static class Names
        {
            public static readonly XName ColumnDef = "ColumnDef";
            public static readonly XName Name = "Name";
            public static readonly XName Label = "Label";

            public static readonly XName PrintSettings = "PrintSettings";
            public static readonly XName PrintPath = "PrintPath";
            public static readonly XName IncludeHasEntities = "IncludeHasEntities";
            public static readonly XName UseFormat = "UseFormat";
        }

        public ColumnDef CreateFromXml(XElement columnDefXml)
        {
            var columnDef = new ColumnDef();
            columnDef.Name = columnDefXml.GetString(Names.Name);
            columnDef.Label = columnDefXml.GetString(Names.Label);

            // Only a Control element directly under ColumnDef is read; without one, Control stays
            // unassigned.
            if (columnDefXml.Elements(ControlXml.Control).Any())
            {
                var controlLoader = new ControlLoader();
                columnDef.Control = controlLoader.CreateFromXml(columnDefXml.Element(ControlXml.Control));
            }

            var printSettingsXml = columnDefXml.Element(Names.PrintSettings);
            // Without a PrintSettings element, PrintSettings stays null instead of becoming an
            // object with default flags.
            if (printSettingsXml != null)
            {
                columnDef.PrintSettings = new ColumnDefPrintSettings();
                columnDef.PrintSettings.PrintPath = printSettingsXml.GetString(Names.PrintPath);
                columnDef.PrintSettings.IncludeHasEntities = printSettingsXml.GetBool(Names.IncludeHasEntities);
                columnDef.PrintSettings.UseFormat = printSettingsXml.GetBool(Names.UseFormat);
            }

            return columnDef;
        }

        public XElement CreateXml(ColumnDef columnDef)
        {
            var columnDefXml = new XElement(Names.ColumnDef);
            columnDefXml.SetValue(Names.Name, columnDef.Name);
            columnDefXml.SetValue(Names.Label, columnDef.Label);

            if (columnDef.Control != null)
            {
                var loader = new ControlLoader();
                columnDefXml.Add(loader.CreateXml(columnDef.Control));
            }

            // PrintPath and both flags go into one nested PrintSettings element, which the reader
            // expects as a direct child.
            if (columnDef.PrintSettings != null)
            {
                var printSettingsXml = new XElement(Names.PrintSettings);
                printSettingsXml.SetValue(Names.PrintPath, columnDef.PrintSettings.PrintPath);
                printSettingsXml.SetValue(Names.IncludeHasEntities, columnDef.PrintSettings.IncludeHasEntities);
                printSettingsXml.SetValue(Names.UseFormat, columnDef.PrintSettings.UseFormat);
                columnDefXml.Add(printSettingsXml);
            }

            return columnDefXml;
        }
    }
}
