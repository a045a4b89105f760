/*
 * Shows a list of MFA choices in a Metro window and, on OK, passes the first selected choice's Id
 * to the base prompt as its Input text. The view model copies the given choices into its own
 * collection and finds the selection through each choice's IsSelected flag, not a tracked selected
 * item.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using alnevan.resourcebuilder.kBuilder.Controls;
using alnevan.resourcebuilder.kBuilder.Core;
using MahApps.Metro.Controls;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Shell.Environment
{
    public class MfaChoice : INotifyPropertyChanged
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public long? Id { get; set; }
        public bool IsSelected { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
    }

    public partial class MfaPromptView : MetroWindow
    {
        public MfaPromptView()
        {
            InitializeComponent();
        }
    }

    public class MfaPromptViewModel : PromptViewModel
    {
        OwnerObservableCollection<MfaChoice> _mfachoices;
        public OwnerObservableCollection<MfaChoice> MfaChoices => _mfachoices ??= new OwnerObservableCollection<MfaChoice>();
        public MfaPromptViewModel(IEnumerable<MfaChoice> mfaChoices)
        {
            _mfachoices = new OwnerObservableCollection<MfaChoice>(mfaChoices);
        }

        /// <summary>
        /// Returns null when no choice is flagged; if several are flagged, the one earliest in the
        /// list wins.
        /// </summary>
        public MfaChoice SelectedMfa => _mfachoices.FirstOrDefault(m => m.IsSelected);

        override protected void OnInitialize()
        {
            base.OnInitialize();
        }

        override public void OK()
        {
            var m = _mfachoices.FirstOrDefault(m => m.IsSelected);
            if (m != null)
            {
                // A selected choice with no Id gives an empty string, since an empty long? formats
                // as empty.
                Input = m.Id.ToString();
            }
            
            // Runs even when nothing is selected, in which case Input keeps its previous value.
            base.OK();
        }
    }
}
