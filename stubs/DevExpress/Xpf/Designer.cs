// Stand-in for DevExpress's WPF report designer (DevExpress.Xpf.Reports.UserDesigner, its XRDiagram model and
// DevExpress.Diagram.Core's change actions): only the members kBuilder calls. A designer document holds the
// report and its model; changes made through the model go straight to the report (its properties, data
// components and parameters) and mark the document changed. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Diagram.Core;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
using DevExpress.XtraReports;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace DevExpress.Diagram.Core
{
    /// <summary>The changes made in one MakeChanges call, applied as they are made.</summary>
    public class Transaction
    {
        internal Transaction(XtraReportDiagramItem model)
        {
            Model = model;
        }

        internal XtraReportDiagramItem Model { get; }
    }

    public class DiagramChanges
    {
        internal DiagramChanges(XtraReportDiagramItem model)
        {
            Transaction = new Transaction(model);
        }

        public Transaction Transaction { get; }

        /// <summary>Sets the property the expression names (r => r.DataSource) on the component.</summary>
        public void SetProperty<T>(T component, Expression<Func<T, object>> property, object value)
        {
            var body = property.Body is UnaryExpression convert ? convert.Operand : property.Body;
            var member = (PropertyInfo)((MemberExpression)body).Member;
            member.SetValue(component, value);
        }
    }
}

namespace DevExpress.Diagram.Core.Native
{
    public static class AddRemoveDiagramItemActions
    {
        /// <summary>Adds a data component to the report's storage or a parameter to its parameters.</summary>
        public static void AddItem(Transaction transaction, ComponentDiagramItem item, XtraReportDiagramItem owner)
        {
            var report = owner.Report;
            switch (item.Component)
            {
                case Parameter parameter:
                    report.Parameters.Add(parameter);
                    break;
                case IComponent component:
                    DataSourceManager.AddDataSources(report, component);
                    break;
            }
        }

        public static void RemoveItem(Transaction transaction, ComponentDiagramItem item)
        {
            var report = transaction.Model.Report;
            switch (item.Component)
            {
                case Parameter parameter:
                    report.Parameters.Remove(parameter);
                    break;
                case IComponent component:
                    report.ComponentStorage.Remove(component);
                    break;
            }
        }
    }
}

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram
{
    /// <summary>The model item of one component or parameter of the report.</summary>
    public class ComponentDiagramItem
    {
        internal ComponentDiagramItem(object component)
        {
            Component = component;
        }

        public object Component { get; }
    }

    public class DiagramItemFactory
    {
        public ComponentDiagramItem GetModel(object component)
        {
            return new ComponentDiagramItem(component);
        }
    }

    /// <summary>The designer's components; removing one here leaves the report's storage alone.</summary>
    public class ReportDesignerHost
    {
        public Container Container { get; } = new Container();
    }

    public class XtraReportDiagramItem
    {
        private readonly ReportDesignerDocument _document;

        internal XtraReportDiagramItem(ReportDesignerDocument document, XtraReport report)
        {
            _document = document;
            Report = report;
        }

        public XtraReport Report { get; }

        public ReportDesignerHost DesignerHost { get; } = new ReportDesignerHost();

        public DiagramItemFactory Factory { get; } = new DiagramItemFactory();

        /// <summary>Names of the data sources the field list shows, as of the last UpdateDataSources.</summary>
        public IReadOnlyList<string> DataSourceNames { get; private set; } = Array.Empty<string>();

        /// <summary>
        /// Here the changes are applied at once and none can be undone, whereas the DevExpress
        /// designer records them on its undo stack.
        /// </summary>
        public void MakeChanges(Action<DiagramChanges> changes)
        {
            changes(new DiagramChanges(this));
            _document.HasChanges = true;
        }

        public void UpdateDataSources()
        {
            var names = new List<string>();
            foreach (var dataSource in DataSourceManager.GetDataSources(Report, false))
            {
                names.Add((dataSource as DevExpress.DataAccess.DataComponentBase)?.Name ?? dataSource.GetType().Name);
            }
            DataSourceNames = names;
        }
    }
}

namespace DevExpress.Xpf.Reports.UserDesigner
{
    public enum ReportDesignerDocumentViewKind
    {
        Designer,
        PrintPreview
    }

    public class ReportClonedEventArgs : EventArgs
    {
        public ReportClonedEventArgs(XtraReport original, XtraReport cloned)
        {
            Original = original;
            Cloned = cloned;
        }

        public XtraReport Original { get; }

        public XtraReport Cloned { get; }
    }

    public class ReportDiagram
    {
        private readonly ReportDesignerDocument _document;

        internal ReportDiagram(ReportDesignerDocument document)
        {
            _document = document;
        }

        public void SetHasChanges(bool hasChanges)
        {
            _document.HasChanges = hasChanges;
        }
    }

    public class ReportDesignerDocument : DependencyObject
    {
        public static readonly DependencyProperty HasChangesProperty = DependencyProperty.Register(
            nameof(HasChanges), typeof(bool), typeof(ReportDesignerDocument), new PropertyMetadata(false));

        private ReportDesignerDocumentViewKind _viewKind;

        public ReportDesignerDocument(XtraReport report)
        {
            Report = report;
            ReportModel = new XtraReportDiagramItem(this, report);
            Diagram = new ReportDiagram(this);
        }

        public XtraReport Report { get; }

        public XtraReportDiagramItem ReportModel { get; }

        public ReportDiagram Diagram { get; }

        public event EventHandler<ReportClonedEventArgs> ReportCloned;

        public bool HasChanges
        {
            get => (bool)GetValue(HasChangesProperty);
            set => SetValue(HasChangesProperty, value);
        }

        /// <summary>Switching to the preview clones the report through its layout and raises ReportCloned.</summary>
        public ReportDesignerDocumentViewKind ViewKind
        {
            get => _viewKind;
            set
            {
                _viewKind = value;
                if (value == ReportDesignerDocumentViewKind.PrintPreview)
                {
                    var clone = new XtraReport();
                    using (var layout = new MemoryStream())
                    {
                        Report.SaveLayoutToXml(layout);
                        layout.Position = 0;
                        clone.LoadLayoutFromXml(layout, false);
                    }
                    ReportCloned?.Invoke(this, new ReportClonedEventArgs(Report, clone));
                }
            }
        }

        public void MakeChanges(Action<DiagramChanges> changes)
        {
            ReportModel.MakeChanges(changes);
        }
    }

    public class ReportDesigner : Control
    {
        public ReportDesignerDocument ActiveDocument { get; private set; }

        /// <summary>
        /// Each call here replaces ActiveDocument, whereas the DevExpress designer keeps every
        /// opened report as a document of its own.
        /// </summary>
        public ReportDesignerDocument OpenDocument(XtraReport report)
        {
            ActiveDocument = new ReportDesignerDocument(report);
            return ActiveDocument;
        }
    }
}
