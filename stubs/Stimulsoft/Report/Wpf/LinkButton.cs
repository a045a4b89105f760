// Stand-in for Stimulsoft Reports.WPF (LinkButton): a button drawn as a link, as the designer's dictionary panel shows them.
using System.Windows.Controls;

namespace Stimulsoft.Report.Wpf
{
    public class LinkButton : Button
    {
    }
}
