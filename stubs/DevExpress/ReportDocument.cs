// Stand-in part of DevExpress reporting: builds a report's document as text. It lays the bands out on pages
// by their heights (page headers and footers on every page, the detail band once per data row, group headers
// marked RepeatEveryPage again on each new page), raises BeforePrint and evaluates each control's text; it
// draws nothing.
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
        private sealed class Placed
        {
            public Band Band;
            public int RowIndex = -1;
            public bool IsContent = true;
        }

        public static List<Page> Build(XtraReport report)
        {
            var rows = DataRows.Read(report.DataSource, report.DataMember);
            var pageHeaders = report.Bands.OfType<PageHeaderBand>().Where(b => b.Visible).ToList<Band>();
            var pageFooters = report.Bands.OfType<PageFooterBand>().Where(b => b.Visible).ToList<Band>();
            var groupHeaders = report.Bands.OfType<GroupHeaderBand>().Where(b => b.Visible).ToList();

            var body = new List<Placed>();
            body.AddRange(report.Bands.OfType<ReportHeaderBand>().Where(b => b.Visible).Select(b => new Placed { Band = b }));
            body.AddRange(groupHeaders.Select(b => new Placed { Band = b }));
            foreach (var detail in report.Bands.OfType<DetailBand>().Where(b => b.Visible))
            {
                // With no data source the detail band prints once; with one it prints once per row.
                if (report.DataSource == null)
                {
                    body.Add(new Placed { Band = detail });
                }
                else
                {
                    body.AddRange(rows.Select((r, i) => new Placed { Band = detail, RowIndex = i }));
                }
            }
            body.AddRange(report.Bands.OfType<GroupFooterBand>().Where(b => b.Visible).Select(b => new Placed { Band = b }));
            body.AddRange(report.Bands.OfType<ReportFooterBand>().Where(b => b.Visible).Select(b => new Placed { Band = b }));

            var room = report.PageHeight - report.Margins.Top - report.Margins.Bottom - pageHeaders.Sum(height) - pageFooters.Sum(height);
            var pages = new List<List<Placed>> { new List<Placed>() };
            var used = 0f;
            foreach (var placed in body)
            {
                var h = height(placed.Band);
                if (used > 0 && used + h > room)
                {
                    pages.Add(new List<Placed>());
                    used = 0;
                    foreach (var repeated in groupHeaders.Where(g => g.RepeatEveryPage && g != placed.Band))
                    {
                        pages[pages.Count - 1].Add(new Placed { Band = repeated, IsContent = false });
                        used += height(repeated);
                    }
                }
                pages[pages.Count - 1].Add(placed);
                used += h;
            }

            var result = new List<Page>();
            for (var i = 0; i < pages.Count; i++)
            {
                var pageRows = pages[i].Where(p => p.RowIndex >= 0).Select(p => rows[p.RowIndex]).ToList();
                var all = pageHeaders.Select(b => new Placed { Band = b, IsContent = false })
                    .Concat(pages[i])
                    .Concat(pageFooters.Select(b => new Placed { Band = b, IsContent = false }));
                var page = new Page { Index = i };
                foreach (var placed in all)
                {
                    var context = new EvaluationContext
                    {
                        Report = report,
                        Row = placed.RowIndex >= 0 ? rows[placed.RowIndex] : rows.FirstOrDefault(),
                        ScopeRows = rows
                    };
                    page.Bands.Add(new PrintedBand
                    {
                        Kind = placed.Band.GetType().Name,
                        IsContent = placed.IsContent,
                        Lines = linesOf(placed.Band, context, i, pages.Count, pageRows)
                    });
                }
                result.Add(page);
            }
            return result;
        }

        private static float height(Band band)
        {
            return band.HeightF > 0 ? band.HeightF : band.Controls.Select(c => c.LocationF.Y + c.HeightF).DefaultIfEmpty(0).Max();
        }

        private static List<string[]> linesOf(Band band, EvaluationContext context, int pageIndex, int pageCount, IList<object> pageRows)
        {
            var lines = new List<string[]>();
            var loose = new List<string>();
            var looseAt = -1;
            if (!band.RaiseBeforePrint())
            {
                return lines;
            }
            foreach (var control in band.Controls)
            {
                if (!prints(control, context))
                {
                    continue;
                }
                if (control is XRTable table)
                {
                    foreach (var row in table.Rows.Where(r => prints(r, context)))
                    {
                        lines.Add(row.Cells.Where(c => prints(c, context)).Select(c => textOf(c, context, pageIndex, pageCount, pageRows)).ToArray());
                    }
                }
                else if (control is XRLabel label)
                {
                    if (looseAt < 0)
                    {
                        looseAt = lines.Count;
                    }
                    loose.Add(textOf(label, context, pageIndex, pageCount, pageRows));
                }
            }
            if (loose.Count > 0)
            {
                lines.Insert(looseAt, loose.ToArray());
            }
            return lines;
        }

        private static bool prints(XRControl control, EvaluationContext context)
        {
            var visible = control.ExpressionBindings.FirstOrDefault(b => b.PropertyName == "Visible");
            if (visible != null && ExpressionEvaluator.Evaluate(visible.Expression, context) is bool shown)
            {
                control.Visible = shown;
            }
            return control.Visible && control.RaiseBeforePrint();
        }

        private static string textOf(XRLabel label, EvaluationContext context, int pageIndex, int pageCount, IList<object> pageRows)
        {
            if (label is XRPageInfo pageInfo)
            {
                var number = pageIndex + pageInfo.StartPageNumber;
                var total = pageCount + pageInfo.StartPageNumber - 1;
                switch (pageInfo.PageInfo)
                {
                    case PageInfo.Number:
                        return format(pageInfo.TextFormatString ?? "{0}", number);
                    case PageInfo.NumberOfTotal:
                        return string.Format(CultureInfo.CurrentCulture, pageInfo.TextFormatString ?? "{0} / {1}", number, total);
                    case PageInfo.Total:
                        return format(pageInfo.TextFormatString ?? "{0}", total);
                    case PageInfo.DateTime:
                        return format(pageInfo.TextFormatString ?? "{0}", DateTime.Now);
                }
            }

            var binding = label.ExpressionBindings.FirstOrDefault(b => b.PropertyName == "Text");
            if (binding == null)
            {
                return label.Text ?? string.Empty;
            }
            // A summary running over the page reads only the rows printed on that page.
            var scoped = label.Summary != null && label.Summary.Running == SummaryRunning.Page
                ? new EvaluationContext { Report = context.Report, Row = context.Row, ScopeRows = pageRows }
                : context;
            var value = ExpressionEvaluator.Evaluate(binding.Expression, scoped);
            return string.IsNullOrEmpty(label.TextFormatString) ? Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty : format(label.TextFormatString, value);
        }

        private static string format(string formatString, object value)
        {
            return value == null ? string.Empty : string.Format(CultureInfo.CurrentCulture, formatString, value);
        }
    }
}
