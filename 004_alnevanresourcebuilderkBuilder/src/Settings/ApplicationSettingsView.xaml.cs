/*
 * Settings page that copies four application options from the stored settings when constructed,
 * lets the view bind to and edit that copy, and writes it back only when ApplyChanges is called.
 * It is exported as an ISettingsEditor with a new instance per import, and the page name, path and
 * Order place it in the settings tree. Both tool lists have a first entry that stands for an empty
 * stored value: an empty compare tool shows as "kBuilder" and an empty merge tool as "Automatic",
 * and choosing those entries stores an empty string again.
 */
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Modules.Settings;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Properties;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Settings
{
    using Properties = alnevan.resourcebuilder.kBuilder.Settings;

    /// <summary>
    /// Interaction logic for ApplicationSettingsView.xaml
    /// </summary>
    public partial class ApplicationSettingsView
    {
        public ApplicationSettingsView()
        {
            InitializeComponent();
        }
    }

    [Export(typeof(ISettingsEditor))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ApplicationSettingsViewModel : ViewModel, ISettingsEditor
    {
        /// <summary>
        /// Properties is the alias declared above for the Settings namespace, so these initializers
        /// read its Settings type; edits stay in these fields until ApplyChanges.
        /// </summary>
        private bool _autoIncrementVersionOnSave = Properties.Settings.AutoIncrementVersionOnSave;
        private bool _checkOutIfReadOnly = Properties.Settings.CheckOutIfReadOnly;
        private string _selectedCompareTool;
        private bool _launchCompareNonModally = Properties.Settings.LaunchCompareNonModally;
        private string _selectedMergeTool;

        public ApplicationSettingsViewModel()
        {
            CompareTools = new[] { "kBuilder", "Visual Studio", "KDiff3", "WinMerge", "Compare It!" };
            MergeTools = new[] { "Automatic", "Visual Studio", "KDiff3", "WinMerge" };
            // An empty stored tool maps to the first list entry, e.g. CompareTool "" shows
            // "kBuilder", while a stored "WinMerge" is shown as is.
            SelectedCompareTool = Properties.Settings.CompareTool == string.Empty ? "kBuilder" : Properties.Settings.CompareTool;
            SelectedMergeTool = Properties.Settings.MergeTool == string.Empty ? "Automatic" : Properties.Settings.MergeTool;
        }

        /// <summary>
        /// Fixed caption; the setter ignores any value assigned to it.
        /// </summary>
        public override string Name
        {
            get { return "Application Settings"; }
            set { }
        }

        public string SettingsPageName
        {
            // Fully qualified because the local Properties alias points at the Settings namespace,
            // not at the resources namespace.
            get { return kBuilder.Properties.Resources.SettingsPageApplication; }
        }

        public string SettingsPagePath
        {
            get { return kBuilder.Properties.Resources.SettingsPageEnvironment; }
        }

        public int Order
        {
            get { return 1; }
        }

        public bool AutoIncrementVersionOnSave
        {
            get => _autoIncrementVersionOnSave;
            set
            {
                if (_autoIncrementVersionOnSave != value)
                {
                    _autoIncrementVersionOnSave = value;
                    DirtyNotifyOfPropertyChange("AutoIncrementVersionOnSave");
                }
            }
        }

        public bool CheckOutIfReadOnly
        {
            get => _checkOutIfReadOnly;
            set
            {
                if (_checkOutIfReadOnly != value)
                {
                    _checkOutIfReadOnly = value;
                    DirtyNotifyOfPropertyChange("CheckOutIfReadOnly");
                }
            }
        }

        public IEnumerable<string> CompareTools { get; private set; }

        /// <summary>
        /// Unlike the boolean options, the two tool selectors raise NotifyOfPropertyChange rather
        /// than DirtyNotifyOfPropertyChange.
        /// </summary>
        public string SelectedCompareTool
        {
            get => _selectedCompareTool;
            set
            {
                if (_selectedCompareTool != value)
                {
                    _selectedCompareTool = value;
                    NotifyOfPropertyChange("SelectedCompareTool");
                }
            }
        }

        public bool LaunchCompareNonModally
        {
            get => _launchCompareNonModally;
            set
            {
                if (_launchCompareNonModally != value)
                {
                    _launchCompareNonModally = value;
                    DirtyNotifyOfPropertyChange("LaunchCompareNonModally");
                }
            }
        }

        public IEnumerable<string> MergeTools { get; private set; }

        public string SelectedMergeTool
        {
            get => _selectedMergeTool;
            set
            {
                if (_selectedMergeTool != value)
                {
                    _selectedMergeTool = value;
                    NotifyOfPropertyChange("SelectedMergeTool");
                }
            }
        }

        /// <summary>
        /// Reverses the constructor's mapping: "kBuilder" and "Automatic" are stored as empty
        /// strings and any other choice is stored verbatim.
        /// </summary>
        public void ApplyChanges()
        {
            Properties.Settings.AutoIncrementVersionOnSave = AutoIncrementVersionOnSave;
            Properties.Settings.CheckOutIfReadOnly = CheckOutIfReadOnly;
            Properties.Settings.CompareTool = SelectedCompareTool == "kBuilder" ? string.Empty : SelectedCompareTool;
            Properties.Settings.LaunchCompareNonModally = LaunchCompareNonModally;
            Properties.Settings.MergeTool = SelectedMergeTool == "Automatic" ? string.Empty : SelectedMergeTool;
        }
    }
}
