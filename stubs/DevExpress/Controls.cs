// Stand-in for DevExpress.XtraReports.UI controls and bands: only the members alnevan.reporting.devexpress and
// kBuilder set or read. They keep what the code builds (names, styles, place, size, texts, bindings); the
// document builder reads them, nothing is drawn.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.Expressions;

namespace DevExpress.XtraReports.UI
{
    /// <summary>
    /// Only None, Left and Both exist here, while DevExpress also has Right.
    /// </summary>
    public enum HorizontalAnchorStyles
    {
        None,
        Left,
        Both
    }

    /// <summary>
    /// Only None, Top and Both exist here, while DevExpress also has Bottom.
    /// </summary>
    public enum VerticalAnchorStyles
    {
        None,
        Top,
        Both
    }

    /// <summary>
    /// DevExpress also has a Group running summary, which this stub lacks.
    /// </summary>
    public enum SummaryRunning
    {
        None,
        Page,
        Report
    }

    /// <summary>
    /// Sum is the only function here, while DevExpress also offers others such as Count and Avg.
    /// </summary>
    public enum SummaryFunc
    {
        Sum
    }

    /// <summary>
    /// DevExpress also has a Bindings mode, which this stub lacks.
    /// </summary>
    public enum DataBindingMode
    {
        Expressions,
        ExpressionsAdvanced
    }

    public class XRSummary
    {
        public SummaryRunning Running { get; set; }

        public SummaryFunc Func { get; set; }
    }

    /// <summary>A collection whose items learn their parent as they are added.</summary>
    public class XRCollection<T> : Collection<T> where T : XRControl
    {
        private readonly XRControl _owner;

        public XRCollection(XRControl owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, T item)
        {
            item.Parent = _owner;
            base.InsertItem(index, item);
        }
    }

    public class XRControl : Component
    {
        private SizeF _size;

        public XRControl()
        {
            Controls = new XRCollection<XRControl>(this);
        }

        public string Name { get; set; }

        public virtual string Text { get; set; }

        public string StyleName { get; set; }

        public string OddStyleName { get; set; }

        public string EvenStyleName { get; set; }

        public string TextFormatString { get; set; }

        public string AccessibleDescription { get; set; }

        public bool CanGrow { get; set; } = true;

        public bool CanShrink { get; set; }

        public bool AutoWidth { get; set; }

        public bool WordWrap { get; set; } = true;

        public bool LockedInUserDesigner { get; set; }

        public PointF LocationF { get; set; }

        public SizeF SizeF
        {
            get => _size;
            set => _size = value;
        }

        public float WidthF
        {
            get => _size.Width;
            set => _size.Width = value;
        }

        public float HeightF
        {
            get => _size.Height;
            set => _size.Height = value;
        }

        public HorizontalAnchorStyles AnchorHorizontal { get; set; }

        public VerticalAnchorStyles AnchorVertical { get; set; }

        public TextAlignment TextAlignment { get; set; }

        public PaddingInfo Padding { get; set; }

        public DXStringTrimming TextTrimming { get; set; }

        public Collection<ExpressionBinding> ExpressionBindings { get; } = new Collection<ExpressionBinding>();

        public XRCollection<XRControl> Controls { get; }

        public XRControl Parent { get; internal set; }

        public XtraReport RootReport
        {
            get
            {
                var control = this;
                while (control.Parent != null)
                {
                    control = control.Parent;
                }
                return control as XtraReport;
            }
        }

        public event CancelEventHandler BeforePrint;

        /// <summary>Raises BeforePrint; false when a handler cancels printing of the control.</summary>
        internal bool RaiseBeforePrint()
        {
            var args = new CancelEventArgs();
            BeforePrint?.Invoke(this, args);
            return !args.Cancel;
        }

        /// <summary>The controls printed inside this one, in print order.</summary>
        internal virtual IEnumerable<XRControl> Children => Controls;
    }

    public class XRLabel : XRControl
    {
        public XRSummary Summary { get; set; }
    }

    public class XRPageInfo : XRLabel
    {
        public PageInfo PageInfo { get; set; }

        public int StartPageNumber { get; set; }
    }

    public class XRPictureBox : XRControl
    {
        public ImageSizeMode Sizing { get; set; }

        public ImageSource ImageSource { get; set; }
    }

    public class XRTableCell : XRLabel
    {
    }

    public class XRTableRow : XRControl
    {
        public XRTableRow()
        {
            Cells = new XRCollection<XRTableCell>(this);
        }

        public XRCollection<XRTableCell> Cells { get; }

        internal override IEnumerable<XRControl> Children => Cells;
    }

    public class XRTable : XRControl
    {
        private int _initLevel;

        public XRTable()
        {
            Rows = new XRCollection<XRTableRow>(this);
        }

        public XRCollection<XRTableRow> Rows { get; }

        internal override IEnumerable<XRControl> Children => Rows;

        public void BeginInit()
        {
            _initLevel++;
        }

        public void EndInit()
        {
            if (_initLevel > 0 && --_initLevel == 0)
            {
                AdjustSize();
            }
        }

        /// <summary>Fits the table to its rows: the widest row and the sum of the row heights.</summary>
        public void AdjustSize()
        {
            var width = 0f;
            var height = 0f;
            foreach (var row in Rows)
            {
                var rowWidth = 0f;
                foreach (var cell in row.Cells)
                {
                    rowWidth += cell.WidthF;
                }
                row.WidthF = rowWidth;
                width = Math.Max(width, rowWidth);
                height += row.HeightF;
            }
            if (Rows.Count > 0)
            {
                SizeF = new SizeF(width, height);
            }
        }
    }

    public abstract class Band : XRControl
    {
    }

    public class PageHeaderBand : Band
    {
    }

    public class GroupHeaderBand : Band
    {
        public bool RepeatEveryPage { get; set; }
    }

    public class DetailBand : Band
    {
    }

    public class ReportFooterBand : Band
    {
    }

    public class PageFooterBand : Band
    {
    }
}
