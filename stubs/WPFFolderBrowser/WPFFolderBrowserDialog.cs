// Stand-in for WPFFolderBrowser's WPFFolderBrowserDialog: only the members kBuilder calls.
// It asks for a folder through WPF's own OpenFolderDialog.
using Microsoft.Win32;

namespace WPFFolderBrowser
{
    public class WPFFolderBrowserDialog
    {
        public string Title { get; set; }

        public string FileName { get; set; }

        public bool? ShowDialog()
        {
            var dialog = new OpenFolderDialog { Title = Title, FolderName = FileName ?? string.Empty };
            var result = dialog.ShowDialog();
            if (result == true)
            {
                FileName = dialog.FolderName;
            }
            return result;
        }
    }
}
