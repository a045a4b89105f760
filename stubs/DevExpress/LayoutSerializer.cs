// Stand-in part of DevExpress reporting: saves and loads a report layout as XML of its own form (the report,
// its bands and controls with their set properties, bindings, parameters, styles and data components). An
// object data source's type is loaded only when DeserializationSettings trusts it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using DevExpress.Drawing;
using DevExpress.DataAccess;
using DevExpress.DataAccess.DataFederation;
using DevExpress.DataAccess.Json;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.Expressions;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.Native
{
    internal static class LayoutSerializer
    {
        private static readonly HashSet<string> _skipped = new HashSet<string> { "DataSource", "Tag", "WidthF", "HeightF", "Site", "ExpressionBindings", "Summary", "ImageSource" };
        private static readonly Dictionary<Type, object> _defaults = new Dictionary<Type, object>();

        public static void Save(XtraReport report, Stream stream)
        {
            var components = DataSourceManager.GetDataSources(report, false).OfType<DataComponentBase>().ToList();
            foreach (var federation in components.OfType<FederationDataSource>().ToList())
            {
                components.AddRange(federation.Sources.Select(s => s.DataSource).OfType<DataComponentBase>().Where(c => !components.Contains(c)));
            }
            var root = new XElement("XtraReportsLayout",
                new XElement("Components", components.Select(c => componentToXml(c))),
                controlToXml(report));
            root.Save(stream);
        }

        public static void Load(XtraReport report, Stream stream)
        {
            var root = XDocument.Load(stream).Root;
            var components = new Dictionary<string, object>();
            foreach (var element in root.Element("Components")?.Elements() ?? Enumerable.Empty<XElement>())
            {
                var component = componentFromXml(element, components);
                components[((DataComponentBase)component).Name ?? string.Empty] = component;
                report.ComponentStorage.Add((IComponent)component);
            }
            var reportElement = root.Element(nameof(XtraReport)) ?? throw new FormatException("The layout holds no report.");
            readControl(report, reportElement, components);
        }

        private static XElement componentToXml(DataComponentBase component)
        {
            var element = new XElement(component.GetType().Name, new XAttribute("Name", component.Name ?? string.Empty));
            switch (component)
            {
                case JsonDataSource json:
                    element.Add(json.JsonSource is CustomJsonSource custom ? new XElement(nameof(CustomJsonSource), custom.Json) : null,
                        json.JsonSource is UriJsonSource uri ? new XElement(nameof(UriJsonSource), new XAttribute("Uri", uri.Uri)) : null,
                        json.Schema == null ? null : new XElement("Schema", schemaToXml(json.Schema)));
                    break;
                case ObjectDataSource objects:
                    var type = objects.DataSource as Type ?? objects.DataSource?.GetType();
                    element.Add(type == null ? null : new XAttribute("DataSourceType", type.AssemblyQualifiedName),
                        objects.DataMember == null ? null : new XAttribute("DataMember", objects.DataMember));
                    break;
                case FederationDataSource federation:
                    element.Add(federation.Sources.Select(s => new XElement(nameof(Source),
                        new XAttribute("Name", s.Name ?? string.Empty),
                        (s.DataSource as DataComponentBase)?.Name == null ? null : new XAttribute("DataSource", ((DataComponentBase)s.DataSource).Name),
                        s.DataMember == null ? null : new XAttribute("DataMember", s.DataMember))));
                    element.Add(federation.Queries.Select(q => new XElement("Query", new XAttribute("Alias", q.Alias ?? string.Empty),
                        q.Sources.Select(s => new XElement(nameof(Source), new XAttribute("Name", s.Name ?? string.Empty))))));
                    element.Add(federation.Relations.Select(r => new XElement("Relation",
                        new XAttribute("Master", r.MasterQueryName ?? string.Empty), new XAttribute("Detail", r.DetailQueryName ?? string.Empty),
                        r.KeyColumns.Select(k => new XElement("KeyColumn", new XAttribute("Parent", k.ParentKeyColumn ?? string.Empty),
                            new XAttribute("Nested", k.NestedKeyColumn ?? string.Empty), new XAttribute("Condition", k.ConditionOperator))))));
                    break;
            }
            return element;
        }

        private static XElement schemaToXml(JsonSchemaNode node)
        {
            return new XElement("Node", new XAttribute("Name", node.Name ?? string.Empty), new XAttribute("NodeType", node.NodeType),
                new XAttribute("Selected", node.Selected), node.Type == null ? null : new XAttribute("Type", node.Type.FullName),
                node.Nodes.Select(schemaToXml));
        }

        private static JsonSchemaNode schemaFromXml(XElement element)
        {
            var typeName = (string)element.Attribute("Type");
            var node = new JsonSchemaNode
            {
                Name = (string)element.Attribute("Name"),
                NodeType = Enum.Parse<JsonNodeType>((string)element.Attribute("NodeType")),
                Selected = (bool)element.Attribute("Selected"),
                Type = typeName == null ? null : Type.GetType(typeName, false)
            };
            node.AddChildren(element.Elements("Node").Select(schemaFromXml).ToArray());
            return node;
        }

        private static object componentFromXml(XElement element, Dictionary<string, object> components)
        {
            var name = (string)element.Attribute("Name");
            switch (element.Name.LocalName)
            {
                case nameof(JsonDataSource):
                    var json = new JsonDataSource { Name = name };
                    var custom = element.Element(nameof(CustomJsonSource));
                    var uri = (string)element.Element(nameof(UriJsonSource))?.Attribute("Uri");
                    json.JsonSource = custom != null ? new CustomJsonSource(custom.Value) : uri != null ? new UriJsonSource(new Uri(uri)) : null;
                    var schema = element.Element("Schema")?.Element("Node");
                    json.Schema = schema == null ? null : schemaFromXml(schema);
                    return json;
                case nameof(ObjectDataSource):
                    var typeName = (string)element.Attribute("DataSourceType");
                    var type = typeName == null ? null : Type.GetType(typeName, false);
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
                        var sourceName = (string)source.Attribute("DataSource");
                        federation.Sources.Add(new Source((string)source.Attribute("Name"),
                            sourceName != null && components.TryGetValue(sourceName, out var found) ? found : null,
                            (string)source.Attribute("DataMember")));
                    }
                    foreach (var query in element.Elements("Query"))
                    {
                        var node = new SelectNode { Alias = (string)query.Attribute("Alias") };
                        node.Sources.AddRange(query.Elements(nameof(Source)).Select(q => federation.Sources.FirstOrDefault(s => s.Name == (string)q.Attribute("Name"))).Where(s => s != null));
                        federation.Queries.Add(node);
                    }
                    foreach (var relation in element.Elements("Relation"))
                    {
                        var info = new FederationMasterDetailInfo { MasterQueryName = (string)relation.Attribute("Master"), DetailQueryName = (string)relation.Attribute("Detail") };
                        info.KeyColumns.AddRange(relation.Elements("KeyColumn").Select(k => new FederationRelationColumnInfo
                        {
                            ParentKeyColumn = (string)k.Attribute("Parent"),
                            NestedKeyColumn = (string)k.Attribute("Nested"),
                            ConditionOperator = Enum.Parse<FederationConditionType>((string)k.Attribute("Condition"))
                        }));
                        federation.Relations.Add(info);
                    }
                    return federation;
                default:
                    throw new FormatException($"Unknown data component '{element.Name}'.");
            }
        }

        private static XElement controlToXml(XRControl control)
        {
            var element = new XElement(control.GetType().Name, propertiesToXml(control));
            if (control is IDataSourceAssignable assignable && assignable.DataSource is DataComponentBase component)
            {
                element.Add(new XAttribute("DataSource", component.Name ?? string.Empty));
            }
            if (control is XtraReport report)
            {
                element.Add(new XElement("Parameters", report.Parameters.Select(p => new XElement(nameof(Parameter),
                    new XAttribute("Name", p.Name ?? string.Empty),
                    new XAttribute("Type", p.Type?.FullName ?? typeof(string).FullName),
                    p.Value == null ? null : new XAttribute("Value", Convert.ToString(p.Value, CultureInfo.InvariantCulture)),
                    p.Description == null ? null : new XAttribute("Description", p.Description),
                    new XAttribute("Visible", p.Visible),
                    new XAttribute("AllowNull", p.AllowNull),
                    new XAttribute("MultiValue", p.MultiValue)))));
                element.Add(new XElement("StyleSheet", report.StyleSheet.Select(XRControlStyleSheet.ToXml)));
            }
            if (control is XRLabel label && label.Summary != null)
            {
                element.Add(new XElement(nameof(XRSummary), new XAttribute("Running", label.Summary.Running), new XAttribute("Func", label.Summary.Func)));
            }
            if (control is XRPictureBox picture && picture.ImageSource?.ImageBytes != null)
            {
                element.Add(new XElement(nameof(ImageSource), new XAttribute("IsSvg", picture.ImageSource.IsSvg), Convert.ToBase64String(picture.ImageSource.ImageBytes)));
            }
            element.Add(control.ExpressionBindings.Select(b => new XElement(nameof(ExpressionBinding),
                new XAttribute("EventName", b.EventName ?? string.Empty),
                new XAttribute("PropertyName", b.PropertyName ?? string.Empty),
                new XAttribute("Expression", b.Expression ?? string.Empty))));
            element.Add(control.Children.Select(controlToXml));
            return element;
        }

        private static void readControl(XRControl control, XElement element, Dictionary<string, object> components)
        {
            foreach (var attribute in element.Attributes())
            {
                if (attribute.Name == "DataSource")
                {
                    if (control is IDataSourceAssignable assignable && components.TryGetValue(attribute.Value, out var dataSource))
                    {
                        assignable.DataSource = dataSource;
                    }
                    continue;
                }
                var property = control.GetType().GetProperty(attribute.Name.LocalName);
                if (property != null && property.CanWrite && !_skipped.Contains(property.Name))
                {
                    property.SetValue(control, parse(property.PropertyType, attribute.Value));
                }
            }
            foreach (var child in element.Elements())
            {
                switch (child.Name.LocalName)
                {
                    case "Parameters":
                        foreach (var p in child.Elements(nameof(Parameter)))
                        {
                            var type = Type.GetType((string)p.Attribute("Type") ?? typeof(string).FullName, false) ?? typeof(string);
                            var value = (string)p.Attribute("Value");
                            ((XtraReport)control).Parameters.Add(new Parameter
                            {
                                Name = (string)p.Attribute("Name"),
                                Type = type,
                                Value = value == null ? null : typeof(IConvertible).IsAssignableFrom(type) ? Convert.ChangeType(value, type, CultureInfo.InvariantCulture) : value,
                                Description = (string)p.Attribute("Description"),
                                Visible = (bool?)p.Attribute("Visible") ?? true,
                                AllowNull = (bool?)p.Attribute("AllowNull") ?? false,
                                MultiValue = (bool?)p.Attribute("MultiValue") ?? false
                            });
                        }
                        break;
                    case "StyleSheet":
                        foreach (var style in child.Elements("Style"))
                        {
                            ((XtraReport)control).StyleSheet.Add(XRControlStyleSheet.FromXml(style));
                        }
                        break;
                    case nameof(XRSummary):
                        ((XRLabel)control).Summary = new XRSummary
                        {
                            Running = Enum.Parse<SummaryRunning>((string)child.Attribute("Running")),
                            Func = Enum.Parse<SummaryFunc>((string)child.Attribute("Func"))
                        };
                        break;
                    case nameof(ImageSource):
                        ((XRPictureBox)control).ImageSource = new ImageSource((bool)child.Attribute("IsSvg"), Convert.FromBase64String(child.Value));
                        break;
                    case nameof(ExpressionBinding):
                        control.ExpressionBindings.Add(new ExpressionBinding((string)child.Attribute("EventName"), (string)child.Attribute("PropertyName"), (string)child.Attribute("Expression")));
                        break;
                    default:
                        var controlType = typeof(XRControl).Assembly.GetType(typeof(XRControl).Namespace + "." + child.Name.LocalName);
                        if (controlType == null || !typeof(XRControl).IsAssignableFrom(controlType))
                        {
                            throw new FormatException($"Unknown report element '{child.Name}'.");
                        }
                        var inner = (XRControl)Activator.CreateInstance(controlType);
                        readControl(inner, child, components);
                        add(control, inner);
                        break;
                }
            }
        }

        private static void add(XRControl parent, XRControl child)
        {
            switch (parent)
            {
                case XtraReport report:
                    report.Bands.Add((Band)child);
                    break;
                case XRTable table:
                    table.Rows.Add((XRTableRow)child);
                    break;
                case XRTableRow row:
                    row.Cells.Add((XRTableCell)child);
                    break;
                default:
                    parent.Controls.Add(child);
                    break;
            }
        }

        /// <summary>The properties set away from a new control's values, as attributes.</summary>
        private static IEnumerable<XAttribute> propertiesToXml(XRControl control)
        {
            var type = control.GetType();
            object fresh;
            lock (_defaults)
            {
                if (!_defaults.TryGetValue(type, out fresh))
                {
                    fresh = Activator.CreateInstance(type);
                    _defaults[type] = fresh;
                }
            }
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanWrite || property.SetMethod?.IsPublic != true || _skipped.Contains(property.Name) || property.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                var value = property.GetValue(control);
                var text = format(value);
                if (text != null && text != format(property.GetValue(fresh)))
                {
                    yield return new XAttribute(property.Name, text);
                }
            }
        }

        private static string format(object value)
        {
            switch (value)
            {
                case null:
                    return null;
                case PointF point:
                    return string.Format(CultureInfo.InvariantCulture, "{0},{1}", point.X, point.Y);
                case SizeF size:
                    return string.Format(CultureInfo.InvariantCulture, "{0},{1}", size.Width, size.Height);
                case Color color:
                    return color.IsEmpty ? null : ColorTranslator.ToHtml(color);
                case IFormattable formattable:
                    return formattable.ToString(null, CultureInfo.InvariantCulture);
                case string _:
                case bool _:
                case DXMargins _:
                case PaddingInfo _:
                    return value.ToString();
                default:
                    return null;
            }
        }

        private static object parse(Type type, string text)
        {
            if (type == typeof(string))
            {
                return text;
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text);
            }
            if (type == typeof(PointF) || type == typeof(SizeF))
            {
                var parts = text.Split(',').Select(p => float.Parse(p, CultureInfo.InvariantCulture)).ToArray();
                return type == typeof(PointF) ? new PointF(parts[0], parts[1]) : (object)new SizeF(parts[0], parts[1]);
            }
            if (type == typeof(Color))
            {
                return ColorTranslator.FromHtml(text);
            }
            if (type == typeof(DXMargins))
            {
                return DXMargins.Parse(text);
            }
            if (type == typeof(PaddingInfo))
            {
                return PaddingInfo.Parse(text);
            }
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
