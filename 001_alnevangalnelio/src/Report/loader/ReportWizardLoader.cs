/*
 * Reads and writes report wizard settings as XML. CreateXml always writes a Layout section with
 * margins, and adds Fields, Grouping, Sorting, Filters and Calculations sections only for lists
 * that are not null. SetReportWizardFromXml walks the sections in document order and sends each
 * one to a private static populate method that keeps no state. Each list section replaces its
 * wizard list with a fresh one, while Layout only overwrites values whose attributes are present.
 * Enums are written by name and doubles and booleans through XmlConvert, so the parsing side can
 * read them back; filter conditions are handed to ConditionalLoader.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.report.enums;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.report.loader
{
    /// <summary>
    /// Converts between a ReportWizard and its XML form, a "Wizard" root that wraps one
    /// "AlnevanReport" element with one child element per section.
    /// </summary>
    public class ReportWizardLoader
    {
        /// <summary>
        /// Always returns a new wizard; if the element or its AlnevanReport child is missing, the
        /// wizard keeps its constructor defaults.
        /// </summary>
        public ReportWizard CreateFromXml(XElement reportWizardXml)
        {
            var reportWizard = new ReportWizard();
            SetReportWizardFromXml(reportWizard, reportWizardXml);
            return reportWizard;
        }

        public void SetReportWizardFromXml(ReportWizard reportWizard, XElement reportWizardElement)
        {
            // A null element or a missing AlnevanReport child is treated as "nothing to load"
            // rather than as an error.
            if (reportWizardElement == null) { return; }
            var alnevanReport = reportWizardElement.Element("AlnevanReport");
            if (alnevanReport == null) { return; }

            // Sections are handled in document order. If a list section appears twice, the later
            // one replaces the earlier list, and unknown element names are skipped.
            foreach (var sectionElement in alnevanReport.Elements())
            {
                // XName.ToString() puts any namespace in braces before the local name, so only
                // elements without a namespace match these labels.
                switch (sectionElement.Name.ToString())
                {
                    case "Layout":
                        populateLayoutAttributes(reportWizard, sectionElement);
                        break;
                    case "Fields":
                        populateFieldAttributes(reportWizard, sectionElement);
                        break;
                    case "Grouping":
                        populateGroupAttributes(reportWizard, sectionElement);
                        break;
                    case "Sorting":
                        populateSortAttributes(reportWizard, sectionElement);
                        break;
                    // This section is read as a list of conditions through ConditionalLoader, not
                    // as filter objects.
                    case "Filters":
                        populateLegacyFilterAttributes(reportWizard, sectionElement);
                        break;
                    case "Calculations":
                        populateCalculationAttributes(reportWizard, sectionElement);
                        break;
                }
            }
        }

        public XElement CreateXml(ReportWizard reportWizard)
        {
            // A null wizard gives null, not an empty Wizard element.
            if (reportWizard == null) { return null; }
            var wizardElement = new XElement("Wizard");
            var alnevanReportElement = new XElement("AlnevanReport");
            wizardElement.Add(alnevanReportElement);

            // Layout is written unconditionally. The ?? string.Empty guards are needed because
            // XAttribute rejects a null value. Enums such as Orientation are written by member
            // name, which Enum.TryParse reads back. Margin doubles go through XmlConvert, so they
            // are invariant text with a point as the decimal separator.
            alnevanReportElement.Add(new XElement("Layout",
                new XAttribute("ReportTitle", reportWizard.ReportTitle ?? string.Empty),
                new XAttribute("PaperSize", reportWizard.PaperSize),
                new XAttribute("Orientation", reportWizard.Orientation),
                new XAttribute("ApplicationName", reportWizard.ApplicationName ?? string.Empty),
                new XAttribute("Name", reportWizard.Name ?? string.Empty),
                new XElement("Margins",
                    new XElement("Bottom", reportWizard.MarginBottom),
                    new XElement("Left", reportWizard.MarginLeft),
                    new XElement("Right", reportWizard.MarginRight),
                    new XElement("Top", reportWizard.MarginTop))
                    ));

            // Column attributes have no null guard, so Label, EntityName and EntityAttributeName
            // must be set on every column. Width and IncludeHasEntities are written through
            // XmlConvert as invariant text and as true or false.
            if (reportWizard.Columns != null)
            {
                alnevanReportElement.Add(new XElement("Fields", reportWizard.Columns
                    .Select(column =>
                        new XElement("Field",
                            new XAttribute("Label", column.Label),
                            new XAttribute("EntityName", column.EntityName),
                            new XAttribute("EntityAttributeName", column.EntityAttributeName),
                            new XAttribute("DataType", column.DataType),
                            new XAttribute("UseFormat", column.UseFormat),
                            new XAttribute("HorizontalAlignment", column.HorizontalAlignment),
                            new XAttribute("VerticalAlignment", column.VerticalAlignment),
                            new XAttribute("Width", column.Width),
                            new XAttribute("IncludeHasEntities", column.IncludeHasEntities)
                        )
                    )
                ));
            }

            // The group's attribute name goes in the element text and its data type in an
            // attribute; for example, a GroupField element with DataType Date and text OrderDate.
            if (reportWizard.Groups != null)
            {
                alnevanReportElement.Add(new XElement("Grouping", reportWizard.Groups
                    .Select(group =>
                        new XElement("GroupField",
                            new XAttribute("DataType", group.DataType)
                        )
                        { Value = group.EntityAttributeName }
                    )
                ));
            }

            // Each sort keeps the field name as element text and Direction in a SortOrder
            // attribute, which the reader requires.
            if (reportWizard.Sorts != null)
            {
                alnevanReportElement.Add(new XElement("Sorting", reportWizard.Sorts
                    .Select(sort =>
                        new XElement("Sort",
                            new XAttribute("SortOrder", sort.Direction)
                        )
                        { Value = sort.FieldName }
                    )
                ));
            }

            // The condition list is given the name Where, which is the child that
            // populateLegacyFilterAttributes looks for when reading.
            if (reportWizard.Filters != null)
            {
                var loader = new ConditionalLoader();
                alnevanReportElement.Add(new XElement("Filters", loader.CreateXmlFromList(reportWizard.Filters, "Where")));
            }

            // All four calculation values are attributes, and the enums are written by name so
            // Enum.TryParse can restore them.
            if (reportWizard.Calculations != null)
            {
                alnevanReportElement.Add(new XElement("Calculations", reportWizard.Calculations
                    .Select(calc =>
                            new XElement("Calculation",
                                new XAttribute("EntityAttributeName", calc.EntityAttributeName),
                                new XAttribute("Scope", calc.Scope),
                                new XAttribute("Type", calc.Type),
                                new XAttribute("DataType", calc.DataType)
                            )
                    )
                ));
            }

            return wizardElement;
        }

        /// <summary>
        /// Calculations is replaced by a fresh list before the null check, so even a null section
        /// leaves an empty list rather than the previous one. Each Calculation element adds one
        /// entry; a Scope, Type or DataType that fails to parse keeps the value a new
        /// ReportWizardCalculation starts with.
        /// </summary>
        private static void populateCalculationAttributes(ReportWizard reportWizard, XElement calculationSection)
        {
            reportWizard.Calculations = new List<ReportWizardCalculation>();

            if (calculationSection == null) { return; }

            foreach (var calculationElement in calculationSection.Elements("Calculation"))
            {
                var calculation = new ReportWizardCalculation
                {
                    EntityAttributeName = calculationElement.GetString("EntityAttributeName")
                };

                // Enum.TryParse without an ignoreCase argument is case-sensitive, so for example a
                // Scope text of the wrong case fails and leaves the default.
                if (Enum.TryParse<CalculationScopeEnum>(calculationElement.GetString("Scope"), out var calculationScopeEnum))
                {
                    calculation.Scope = calculationScopeEnum;
                }

                if (Enum.TryParse<CalculationTypeEnum>(calculationElement.GetString("Type"), out var calculationTypeEnum))
                {
                    calculation.Type = calculationTypeEnum;
                }

                if (Enum.TryParse<EntityAttributeDataType>(calculationElement.GetString("DataType"), out var dataTypeEnum))
                {
                    calculation.DataType = dataTypeEnum;
                }

                reportWizard.Calculations.Add(calculation);
            }
        }

        /// <summary>
        /// Columns is reset first, like the other list sections. UseFormat falls back to false
        /// through GetBool. DataType, both alignments, Width and IncludeHasEntities are set only
        /// when their text parses; otherwise the column keeps its own defaults.
        /// </summary>
        private static void populateFieldAttributes(ReportWizard reportWizard, XElement fieldSection)
        {
            reportWizard.Columns = new List<ReportWizardColumn>();

            if (fieldSection == null) { return; }

            foreach (var fieldElement in fieldSection.Elements("Field"))
            {
                var column = new ReportWizardColumn
                {
                    EntityName = fieldElement.GetString("EntityName"),
                    EntityAttributeName = fieldElement.GetString("EntityAttributeName"),
                    Label = fieldElement.GetString("Label"),
                    UseFormat = fieldElement.GetBool("UseFormat", false),
                };

                if (Enum.TryParse<EntityAttributeDataType>(fieldElement.GetString("DataType"), out var dataTypeEnum))
                {
                    column.DataType = dataTypeEnum;
                }

                if (Enum.TryParse<HorizontalAlignmentEnum>(fieldElement.GetString("HorizontalAlignment"), out var horizontalAlignmentEnum))
                {
                    column.HorizontalAlignment = horizontalAlignmentEnum;
                }

                if (Enum.TryParse<VerticalAlignmentEnum>(fieldElement.GetString("VerticalAlignment"), out var verticalAlignmentEnum))
                {
                    column.VerticalAlignment = verticalAlignmentEnum;
                }

                // Width is written in invariant format, so a Width such as "1.5" is read
                // with the invariant culture regardless of the machine's number format.
                if (double.TryParse(fieldElement.GetString("Width"), NumberStyles.Float, CultureInfo.InvariantCulture, out var width))
                {
                    column.Width = width;
                }

                // bool.TryParse ignores case and surrounding whitespace, so True and true both
                // read as true; any other text leaves the default.
                if (bool.TryParse(fieldElement.GetString("IncludeHasEntities"), out var includeHasEntities))
                {
                    column.IncludeHasEntities = includeHasEntities;
                }

                reportWizard.Columns.Add(column);
            }
        }

        /// <summary>
        /// Filters becomes an empty list first. It is swapped for the loaded list only when a Where
        /// child exists and has at least one element, so an empty Where never reaches
        /// ConditionalLoader.
        /// </summary>
        private static void populateLegacyFilterAttributes(ReportWizard reportWizard, XElement legacyFilterSection)
        {
            reportWizard.Filters = new List<alnevan.galnelio.condition.Conditional>();

            if (legacyFilterSection == null) { return; }

            if (legacyFilterSection.Element("Where") != null && legacyFilterSection.Element("Where").Elements().Count() > 0)
            {
                var loader = new ConditionalLoader();
                reportWizard.Filters = loader.CreateListFromXml(legacyFilterSection.Element("Where"), false);
            }
        }

        /// <summary>
        /// The group name is the element's Value, which joins the text of all descendant text
        /// nodes, so nested elements would be flattened into the name.
        /// </summary>
        private static void populateGroupAttributes(ReportWizard reportWizard, XElement groupSection)
        {
            reportWizard.Groups = new List<ReportWizardGroup>();

            if (groupSection == null) { return; }

            foreach (var fieldElement in groupSection.Elements("GroupField"))
            {
                var group = new ReportWizardGroup
                {
                    EntityAttributeName = fieldElement.Value
                };

                if (Enum.TryParse<EntityAttributeDataType>(fieldElement.GetString("DataType"), out var dataTypeEnum))
                {
                    group.DataType = dataTypeEnum;
                }

                reportWizard.Groups.Add(group);
            }
        }

        private static void populateSortAttributes(ReportWizard reportWizard, XElement sortSection)
        {
            reportWizard.Sorts = new List<Sort>();

            if (sortSection == null) { return; }

            foreach (var sortElement in sortSection.Elements("Sort"))
            {
                // Sort elements without a SortOrder attribute are skipped. Otherwise the field
                // name comes from the element text and the direction from Sort.ParseSortOrder.
                var sortOrderAttribute = sortElement.Attribute("SortOrder");
                if (sortOrderAttribute != null)
                {
                    reportWizard.Sorts.Add(new Sort
                    {
                        FieldName = sortElement.Value,
                        Direction = Sort.ParseSortOrder(sortOrderAttribute.Value)
                    });
                }
            }
        }

        /// <summary>
        /// Unlike the list sections, Layout is merged: each recognised attribute overwrites one
        /// property, and absent attributes leave the wizard's current values. The section is used
        /// without a null check, so callers pass an existing element, as SetReportWizardFromXml
        /// does.
        /// </summary>
        private static void populateLayoutAttributes(ReportWizard reportWizard, XElement layoutSection)
        {
            foreach (var attribute in layoutSection.Attributes())
            {
                switch (attribute.Name.ToString())
                {
                    case "ApplicationName":
                        reportWizard.ApplicationName = attribute.Value;
                        break;
                    case "Orientation":
                        // A PaperSize or Orientation that does not name an enum member is ignored
                        // rather than reset.
                        if (Enum.TryParse<OrientationEnum>(attribute.Value, out var orientationEnum))
                        {
                            reportWizard.Orientation = orientationEnum;
                        }
                        break;
                    case "PaperSize":
                        if (Enum.TryParse<PageSizeEnum>(attribute.Value, out var paperSizeEnum))
                        {
                            reportWizard.PaperSize = paperSizeEnum;
                        }
                        break;
                    case "ReportTitle":
                        reportWizard.ReportTitle = attribute.Value;
                        break;
                    case "Name":
                        reportWizard.Name = attribute.Value;
                        break;
                }
            }

            // A missing Margins element leaves all four margins unchanged. Inside it only Bottom,
            // Left, Right and Top are read; any other child is skipped.
            var marginsElement = layoutSection.Element("Margins");
            if (marginsElement != null)
            {
                foreach (var element in marginsElement.Elements())
                {
                    switch (element.Name.ToString())
                    {
                        case "Bottom":
                            reportWizard.MarginBottom = element.GetElementValueDouble();
                            break;
                        case "Left":
                            reportWizard.MarginLeft = element.GetElementValueDouble();
                            break;
                        case "Right":
                            reportWizard.MarginRight = element.GetElementValueDouble();
                            break;
                        case "Top":
                            reportWizard.MarginTop = element.GetElementValueDouble();
                            break;
                    }
                }
            }
        }
    }
}
