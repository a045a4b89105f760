// Stand-in for DevExpress.Xpf.Printing's preview control as alnevan.reporting.devexpress calls it: the two
// commands a report sends it. The preview itself is not rebuilt, so no command is set until a host sets one.
using System.Windows.Input;

namespace DevExpress.Xpf.Printing
{
    public enum CursorModeType
    {
        Pointer,
        TextSelection
    }

    public class DocumentPreviewControl
    {
        public ICommand SetCursorModeCommand { get; set; }

        public ICommand ShowFindTextCommand { get; set; }
    }
}
