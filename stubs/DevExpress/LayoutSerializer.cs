// Stand-in part of DevExpress reporting: saves and loads a report layout as XML of its own form, keeping what the
// code reads back: the data components (names, an object source's type when DeserializationSettings trusts it, a
// federation's sources), the report's data source and member, its parameters, and its bands and controls with
// their names, texts, formats and expression bindings.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DevExpress.DataAccess;
using DevExpress.DataAccess.DataFederation;
using DevExpress.DataAccess.Json;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Utils;
using DevExpress.XtraReports.Expressions;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.Native
{
    internal static class LayoutSerializer
    {
        public static void Save(XtraReport report, Stream stream)
        {
            // A federation is saved after the sources it joins.
            var components = DataSourceManager.GetDataSources(report, false).OfType<DataComponentBase>().ToList();
            components = components.OfType<FederationDataSource>().SelectMany(f => f.Sources).Select(s => s.DataSource).OfType<DataComponentBase>()
                .Concat(components).Distinct().OrderBy(c => c is FederationDataSource).ToList();
            new XElement("XtraReportsLayout",
                new XElement("Components", components.Select(componentToXml)),
                controlToXml(report),
                report.Parameters.Select(p => new XElement(nameof(Parameter),
                    new XAttribute("Name", p.Name ?? string.Empty),
                    new XAttribute("Type", p.Type.FullName),
                    p.Value == null ? null : new XAttribute("Value", Convert.ToString(p.Value, CultureInfo.InvariantCulture)),
                    p.Description == null ? null : new XAttribute("Description", p.Description),
                    p.Tag == null ? null : new XAttribute("Tag", p.Tag),
                    new XAttribute("Visible", p.Visible),
                    new XAttribute("AllowNull", p.AllowNull),
                    new XAttribute("MultiValue", p.MultiValue)))).Save(stream);
        }

        public static void Load(XtraReport report, Stream stream)
        {
            var root = XDocument.Load(stream).Root;
            var components = new Dictionary<string, IComponent>();
            foreach (var element in root.Element("Components").Elements())
            {
                var component = componentFromXml(element, components);
                components[component.Name ?? string.Empty] = component;
                report.ComponentStorage.Add(component);
            }
            var dataSource = (string)root.Element(nameof(XtraReport)).Attribute("DataSource");
            report.DataSource = dataSource != null && components.TryGetValue(dataSource, out var found) ? found : null;
            report.DataMember = (string)root.Element(nameof(XtraReport)).Attribute("DataMember");
            readControl(report, root.Element(nameof(XtraReport)));
            foreach (var p in root.Elements(nameof(Parameter)))
            {
                var type = Type.GetType((string)p.Attribute("Type"), false) ?? typeof(string);
                var value = (string)p.Attribute("Value");
                report.Parameters.Add(new Parameter
                {
                    Name = (string)p.Attribute("Name"),
                    Type = type,
                    Value = value == null ? null : typeof(IConvertible).IsAssignableFrom(type) ? Convert.ChangeType(value, type, CultureInfo.InvariantCulture) : value,
                    Description = (string)p.Attribute("Description"),
                    Tag = (string)p.Attribute("Tag"),
                    Visible = (bool)p.Attribute("Visible"),
                    AllowNull = (bool)p.Attribute("AllowNull"),
                    MultiValue = (bool)p.Attribute("MultiValue")
                });
            }
        }

        private static XElement componentToXml(DataComponentBase component)
        {
            var element = new XElement(component.GetType().Name, new XAttribute("Name", component.Name ?? string.Empty));
            if (component is ObjectDataSource objects)
            {
                var type = objects.DataSource as Type ?? objects.DataSource?.GetType();
                element.Add(type == null ? null : new XAttribute("DataSourceType", type.AssemblyQualifiedName),
                    objects.DataMember == null ? null : new XAttribute("DataMember", objects.DataMember));
            }
            if (component is FederationDataSource federation)
            {
                element.Add(federation.Sources.Select(s => new XElement(nameof(Source),
                    new XAttribute("Name", s.Name ?? string.Empty),
                    (s.DataSource as DataComponentBase)?.Name == null ? null : new XAttribute("DataSource", ((DataComponentBase)s.DataSource).Name))));
            }
            return element;
        }

        /// <summary>A federation's sources point at the components saved before it.</summary>
        private static DataComponentBase componentFromXml(XElement element, Dictionary<string, IComponent> components)
        {
            var name = (string)element.Attribute("Name");
            switch (element.Name.LocalName)
            {
                case nameof(JsonDataSource):
                    return new JsonDataSource { Name = name };
                case nameof(ObjectDataSource):
                    var type = Type.GetType((string)element.Attribute("DataSourceType") ?? string.Empty, false);
                    return new ObjectDataSource
                    {
                        Name = name,
                        DataMember = (string)element.Attribute("DataMember"),
                        DataSource = type != null && DeserializationSettings.IsTrusted(type) ? type : null
                    };
                case nameof(FederationDataSource):
                    var federation = new FederationDataSource { Name = name };
                    foreach (var source in element.Elements(nameof(Source)))
                    {
                        components.TryGetValue((string)source.Attribute("DataSource") ?? string.Empty, out var dataSource);
                        federation.Sources.Add(new Source((string)source.Attribute("Name"), dataSource));
                    }
                    return federation;
                default:
                    throw new FormatException($"Unknown data component '{element.Name}'.");
            }
        }

        /// <summary>
        /// Location, size, styles and other settings are not written, so a loaded layout has
        /// default ones. A DevExpress layout keeps them.
        /// </summary>
        private static XElement controlToXml(XRControl control)
        {
            return new XElement(control.GetType().Name,
                new XAttribute("Name", control.Name ?? string.Empty),
                control.Text == null ? null : new XAttribute("Text", control.Text),
                control.TextFormatString == null ? null : new XAttribute("TextFormatString", control.TextFormatString),
                (control as XtraReport)?.DataSource is DataComponentBase component ? new XAttribute("DataSource", component.Name ?? string.Empty) : null,
                (control as XtraReport)?.DataMember == null ? null : new XAttribute("DataMember", ((XtraReport)control).DataMember),
                control.ExpressionBindings.Select(b => new XElement(nameof(ExpressionBinding),
                    new XAttribute("PropertyName", b.PropertyName), new XAttribute("Expression", b.Expression))),
                control.Children.Select(controlToXml));
        }

        private static void readControl(XRControl control, XElement element)
        {
            control.Name = (string)element.Attribute("Name");
            control.Text = (string)element.Attribute("Text");
            control.TextFormatString = (string)element.Attribute("TextFormatString");
            foreach (var child in element.Elements())
            {
                if (child.Name == nameof(ExpressionBinding))
                {
                    control.ExpressionBindings.Add(new ExpressionBinding((string)child.Attribute("PropertyName"), (string)child.Attribute("Expression")));
                    continue;
                }
                var type = typeof(XRControl).Assembly.GetType(typeof(XRControl).Namespace + "." + child.Name.LocalName);
                if (type == null || !typeof(XRControl).IsAssignableFrom(type))
                {
                    throw new FormatException($"Unknown report element '{child.Name}'.");
                }
                var inner = (XRControl)Activator.CreateInstance(type);
                readControl(inner, child);
                switch (control)
                {
                    case XtraReport report:
                        report.Bands.Add((Band)inner);
                        break;
                    case XRTable table:
                        table.Rows.Add((XRTableRow)inner);
                        break;
                    case XRTableRow row:
                        row.Cells.Add((XRTableCell)inner);
                        break;
                    default:
                        control.Controls.Add(inner);
                        break;
                }
            }
        }
    }
}
