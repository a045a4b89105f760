/*
 * Lets the user choose one or more Stimulsoft .mrt report files. OK is allowed only once Files is
 * non-empty, and confirming assigns Input before the base prompt's OK runs.
 */
using System.Linq.Expressions;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Shell;
using Microsoft.Win32;

namespace alnevan.resourcebuilder.kBuilder.Project
{
    public class OpenReportsPromptViewModel : PromptViewModel
    {
        public OpenReportsPromptViewModel() { }

        public OwnerObservableCollection<string> Files { get; private set; } = new OwnerObservableCollection<string>();

        public bool CanOK { get { return Files.Count > 0; } }

        public void BrowseFiles()
        {
            var dlg = new OpenFileDialog();
            dlg.Filter = "Stimulsoft Report MRT (*.mrt)|*.mrt";
            dlg.Multiselect = true;

            bool? result = dlg.ShowDialog();

            if (result == true)
            {
                Files.Clear();
                // A cancelled dialog leaves Files untouched; after a confirmed one, CanOK is
                // raised by hand because it is derived from the count.
                Files.AddRange(dlg.FileNames);
                NotifyOfPropertyChange(() => CanOK);
            }
        }

        public override void OK()
        {
            Input = "Valid";
            base.OK();
        }
    }
}
