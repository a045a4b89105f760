/*
 * A settings page editor, exported through MEF as an ISettingsEditor with a fresh instance for
 * each import. On creation it copies three project-related flags from the static Settings store
 * into private fields. The UI edits those copies through properties that raise change
 * notifications. Nothing reaches Settings until ApplyChanges copies the fields back, so a page
 * discarded without ApplyChanges leaves the stored values untouched.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Gemini.Modules.Settings;
using System.Windows;

using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Services;
using alnevan.resourcebuilder.kBuilder.Properties;

namespace alnevan.resourcebuilder.kBuilder.Settings
{
    [Export(typeof(ISettingsEditor))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ProjectSettingsViewModel : ViewModel, ISettingsEditor
    {
        /// <summary>
        /// Field initializers read Settings once, when the instance is built; because the part is
        /// NonShared, each new editor starts from the currently stored values.
        /// </summary>
        private bool _expandApplicationsOnLoad = Settings.ExpandApplicationsOnLoad;
        private bool _openLastProjectOnStart = Settings.OpenLastProject;
        private bool _saveOnInstall = Settings.SaveOnInstall;

        public ProjectSettingsViewModel()
        {
        }

        public override string Name
        {
            get
            {
                // Fixed display text; the setter below accepts and discards any assigned value.
                return "Project Settings";
            }
            set
            {
            }
        }

        public string SettingsPageName
        {
            get
            {
                return Resources.SettingsPageProject;
            }
        }

        public string SettingsPagePath
        {
            get
            {
                // The page name and the path both come from resources; the path names the
                // environment page, so this page is grouped under it.
                return Resources.SettingsPageEnvironment;
            }
        }

        public bool ExpandApplicationsOnLoad
        {
            get
            {
                return _expandApplicationsOnLoad;
            }
            set
            {
                // The equality check skips both the assignment and the notification when the value
                // is unchanged, so setting the same value twice raises no change.
                if (_expandApplicationsOnLoad != value)
                {
                    _expandApplicationsOnLoad = value;
                    // The string is passed as the changed property's name and must match the
                    // property exactly.
                    DirtyNotifyOfPropertyChange("ExpandApplicationsOnLoad");
                }
            }
        }

        public bool OpenLastProjectOnStart
        {
            get
            {
                return _openLastProjectOnStart;
            }
            set
            {
                if (_openLastProjectOnStart != value)
                {
                    _openLastProjectOnStart = value;
                    DirtyNotifyOfPropertyChange("OpenLastProjectOnStart");
                }
            }
        }


        public bool SaveOnInstall
        {
            get
            {
                return _saveOnInstall;
            }
            set
            {
                if (_saveOnInstall != value)
                {
                    _saveOnInstall = value;
                    DirtyNotifyOfPropertyChange("SaveOnInstall");
                }
            }
        }

        public int Order
        {
            get 
            {
                // Constant; ViewSettingsViewModel in this document returns 1.
                return 2;
            }
        }

        public void ApplyChanges()
        {
            // Property names differ between the two sides: OpenLastProjectOnStart is stored as
            // Settings.OpenLastProject.
            Settings.OpenLastProject = OpenLastProjectOnStart;
            Settings.ExpandApplicationsOnLoad = ExpandApplicationsOnLoad;
            Settings.SaveOnInstall = SaveOnInstall;
        }
    }
}
