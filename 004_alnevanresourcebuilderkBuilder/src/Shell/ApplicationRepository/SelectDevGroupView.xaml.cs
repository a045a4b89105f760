/*
 * Prompt for choosing the dev group to publish into, excluding the source group itself. It loads
 * the publishable groups once on initialize, then rebuilds the visible list whenever IsRelease
 * changes. Release mode shows only groups that share the source group's name prefix up to the
 * underscore; otherwise it shows every other publishable group. The chosen group's name is copied
 * into the prompt's Input, and OK stays disabled until a group is selected.
 */
using Caliburn.Micro;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Properties;
using alnevan.resourcebuilder.kBuilder.Shell.SourceControl;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;

namespace alnevan.resourcebuilder.kBuilder.Shell.ApplicationRepository
{
    /// <summary>
    /// Interaction logic for SelectDevGroupView.xaml
    /// </summary>
    public partial class SelectDevGroupView
    {
        public SelectDevGroupView()
        {
            InitializeComponent();
        }
    }

    public class SelectDevGroupViewModel : PromptViewModel
    {
        private string _sourceDevGroup;
        private IEnumerable<AppRepository.Client.Model.GetDevGroup> _allDevGroups;
        private IEnumerable<DevGroupViewModel> _devGroups;
        private DevGroupViewModel _selectedDevGroup;
        private bool _isOKEnabled = true;
        private bool _isCancelEnabled = true;
        private bool _isRelease = true;

        public SelectDevGroupViewModel(string sourceDevGroup)
        {
            DisplayName = "Select Dev Group";
            _sourceDevGroup = sourceDevGroup;
            // Starts empty so IsReleaseEnabled and PopulateDevGroups can run before the fetch
            // completes.
            _allDevGroups = Enumerable.Empty<AppRepository.Client.Model.GetDevGroup>();
        }

        public IEnumerable<DevGroupViewModel> DevGroups
        {
            get => _devGroups;
            set
            {
                if (_devGroups != value)
                {
                    _devGroups = value;
                    NotifyOfPropertyChange(() => DevGroups);
                }
            }
        }

        /// <summary>
        /// Sets Input to the selected name, or to null when the selection is cleared; there is no
        /// equality check, so notifications fire on every assignment.
        /// </summary>
        public DevGroupViewModel SelectedDevGroup
        {
            get => _selectedDevGroup;
            set
            {
                _selectedDevGroup = value;
                Input = _selectedDevGroup?.Name;
                NotifyOfPropertyChange(() => IsOKEnabled);
                NotifyOfPropertyChange(() => SelectedDevGroup);
            }
        }

        public bool IsOKEnabled
        {
            // OK needs both the flag and a selection, so setting IsOKEnabled true on its own does
            // not enable the button.
            get => _isOKEnabled && SelectedDevGroup != null;
            set
            {
                if (_isOKEnabled != value)
                {
                    _isOKEnabled = value;
                    NotifyOfPropertyChange(() => IsOKEnabled);
                }
            }
        }

        public bool IsCancelEnabled
        {
            get => _isCancelEnabled;
            set
            {
                if (_isCancelEnabled != value)
                {
                    _isCancelEnabled = value;
                    NotifyOfPropertyChange(() => IsCancelEnabled);
                }
            }
        }
               
        public bool IsRelease
        {
            get => _isRelease;
            set
            {
                if (_isRelease != value)
                {
                    _isRelease = value;
                    PopulateDevGroups();
                    NotifyOfPropertyChange(() => IsRelease);
                }                
            }
        }

        /// <summary>
        /// Release needs a source name with exactly one underscore and another publishable group
        /// that shares its prefix. E.g. source "Team_Dev" gives prefix "Team_", and a group
        /// "Team_Rel" makes this true; "TeamDev" or "A_B_C" gives false.
        /// </summary>
        public bool IsReleaseEnabled 
        { 
            get
            {
                string[] devGroupPath = _sourceDevGroup.Split('_');

                if (devGroupPath.Length != 2)
                {
                    return false;
                }
                var prefix = devGroupPath[0] + "_";

                return _allDevGroups.Where(dg => dg.Name != _sourceDevGroup && dg.Name.StartsWith(prefix)).Any();
            }
        }

        protected override async void OnInitialize()
        {
            ShellViewModel shell = IoC.Get<ShellViewModel>();
            try
            {
                var devGroups = await shell.ApplicationService.GetDevGroups();
                // Where is deferred, so the CanPublish filter is applied again over the fetched
                // list each time _allDevGroups is enumerated.
                _allDevGroups = devGroups.Where(d => d.CanPublish);
            }
            catch (Exception ex)
            {
                shell.ShowError(ex.Message);
                // On a failed fetch, and on an empty result below, base.OnInitialize is skipped
                // and the list stays unset.
                return;
            }
            NotifyOfPropertyChange(() => IsReleaseEnabled);

            if (!_allDevGroups.Any())
            {
                shell.ShowError("User belongs to no publishable Developer Groups in the Application Repository.");
                return;
            } 
            else
            {
                // if release is not enabled, fall back to non-release targets
                if (!IsReleaseEnabled)
                {
                    // _isRelease starts true, so this assignment goes through the setter and fills
                    // the list in non-release mode; the else branch fills it directly because the
                    // value does not change there.
                    IsRelease = false;
                }
                else
                {
                    PopulateDevGroups();
                }
            }

            base.OnInitialize();
        }

        private void PopulateDevGroups()
        {
            string prefix = null;
            if (IsRelease)
            {
                string[] devGroupPath = _sourceDevGroup.Split('_');
                prefix = devGroupPath[0] + "_";
            }
            // Sorted by name; each entry is a new DevGroupViewModel built from the group name
            // alone, and because the query is deferred the view models are created when the list
            // is enumerated.
            DevGroups = _allDevGroups.Where(dg => dg.Name != _sourceDevGroup && (!IsRelease || (IsRelease && dg.Name.StartsWith(prefix))))
                .OrderBy(dg => dg.Name).Select(d => new DevGroupViewModel(this, false) { Name = d.Name });
        }
    }
}
