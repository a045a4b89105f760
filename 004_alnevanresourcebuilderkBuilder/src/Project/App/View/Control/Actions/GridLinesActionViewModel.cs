/*
 * Holds the grid-lines toggle shown in the action bar, with a fixed name and a flag whose changes
 * are reported through dirtying notifications.
 */
using System.ComponentModel;
using Caliburn.Micro;
using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Project.App.View.Control.Actions
{
    public class GridLinesActionViewModel : ViewModel
    {
        private bool _showGridLines;

        [ReadOnly(true)]
        public override string Name
        {
            get => "Grid Lines";
            set { }
        }

        public bool ShowGridLines
        {
            get => _showGridLines;
            set
            {
                if (_showGridLines != value)
                {
                    _showGridLines = value;
                    this.DirtyNotifyOfPropertyChange("ShowGridLines");
                }
            }
        }

        public override object GetView(object context = null)
        {
            // Resyncs the flag from the stored settings by writing the field directly, so no
            // change notification or dirty marking happens; the method returns null instead of a
            // view.
            _showGridLines = kBuilder.Settings.Settings.ShowGridLines;
            return null;
        }
    }
}
