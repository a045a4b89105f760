// Stand-in part of DevExpress reporting: builds a report's document as lines of text on one page, with no
// layout: the bands in order (the detail band once per data row), a table row or a band's labels a line, each
// control's text or its evaluated Text binding. It raises BeforePrint; it draws nothing and numbers no pages.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.Native
{
    internal static class ReportDocument
    {
        public static List<Page> Build(XtraReport report)
        {
            var rows = DataRows.Read(report.DataSource, report.DataMember);
            var page = new Page();
            foreach (var band in report.Bands.OrderBy(order))
            {
                // With no data source the detail band prints once.
                var bandRows = band is DetailBand && report.DataSource != null ? rows : new List<object> { rows.FirstOrDefault() };
                foreach (var row in bandRows)
                {
                    if (band.RaiseBeforePrint())
                    {
                        page.Bands.Add(new PrintedBand
                        {
                            IsContent = !(band is PageHeaderBand || band is PageFooterBand),
                            Lines = linesOf(band, report, row, rows)
                        });
                    }
                }
            }
            return new List<Page> { page };
        }

        private static int order(Band band)
        {
            var kinds = new[] { typeof(PageHeaderBand), typeof(GroupHeaderBand), typeof(DetailBand), typeof(ReportFooterBand), typeof(PageFooterBand) };
            return Array.IndexOf(kinds, band.GetType());
        }

        private static List<string[]> linesOf(Band band, XtraReport report, object row, IList<object> rows)
        {
            var lines = new List<string[]>();
            var labels = new List<string>();
            foreach (var control in band.Controls.Where(prints))
            {
                if (control is XRTable table)
                {
                    lines.AddRange(table.Rows.Where(prints).Select(r => r.Cells.Where(prints).Select(c => textOf(c, report, row, rows)).ToArray()));
                }
                else if (control is XRLabel label && !(control is XRPageInfo))
                {
                    labels.Add(textOf(label, report, row, rows));
                }
            }
            if (labels.Count > 0)
            {
                lines.Add(labels.ToArray());
            }
            return lines;
        }

        private static bool prints(XRControl control)
        {
            return control.RaiseBeforePrint();
        }

        private static string textOf(XRLabel label, XtraReport report, object row, IList<object> rows)
        {
            var binding = label.ExpressionBindings.FirstOrDefault(b => b.PropertyName == "Text");
            if (binding == null)
            {
                return label.Text ?? string.Empty;
            }
            var value = ExpressionEvaluator.Evaluate(binding.Expression, report, row, rows);
            return value == null ? string.Empty
                : string.IsNullOrEmpty(label.TextFormatString) ? Convert.ToString(value, CultureInfo.CurrentCulture)
                : string.Format(CultureInfo.CurrentCulture, label.TextFormatString, value);
        }
    }
}
