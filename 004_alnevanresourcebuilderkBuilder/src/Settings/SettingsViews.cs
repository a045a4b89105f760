/*
 * A static Settings facade maps each named preference to a key in a SettingsService, resolved once
 * from the Caliburn.Micro IoC container. Every getter passes a default that is returned when the
 * key is absent, and every setter writes straight through to the service. Per-environment
 * credentials use keys built by appending the environment name to a fixed prefix. The compare and
 * merge tool getters rewrite older stored labels. The same file holds a view settings page: a XAML
 * user control and an editor view model that snapshots one flag and applies it back, in the same
 * way as the project page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Controls;
using Gemini.Modules.Settings;
using System.Windows;
using System.Windows.Media;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Services;
using alnevan.resourcebuilder.kBuilder.Properties;

namespace alnevan.resourcebuilder.kBuilder.Settings
{
    /// <summary>
    /// Holds no preference values itself; each read and write goes to the service on every access.
    /// </summary>
    public static class Settings
    {
        private static SettingsService _settingsService;

        static Settings()
        {
            // The static constructor runs on first use of any member, so the container must
            // already be able to supply SettingsService; if Get throws, the exception surfaces as
            // a TypeInitializationException and the class stays unusable.
            _settingsService = Caliburn.Micro.IoC.Get<SettingsService>();
        }

        public static string AspectRatio
        {
            get
            {
                // An absent key yields null here, whereas LastProject and similar strings default
                // to an empty string; callers must handle both cases.
                return _settingsService.GetSetting<string>("AspectRatio", null);
            }
            set
            {
                _settingsService.SetSetting<string>("AspectRatio", value);
            }
        }


        public static string LastRanVersion
        {
            get
            {
                return _settingsService.GetSetting<string>("LastRanVersion", null);
            }
            set
            {
                _settingsService.SetSetting<string>("LastRanVersion", value);
            }
        }

        public static string RootAlnevanAppsPath
        {
            get
            {
                // Used only when the key is unset; a stored value, even an empty one, replaces
                // this fixed path.
                return _settingsService.GetSetting<string>("RootAlnevanAppsPath", @"C:\Alnevan\Development\Source\Platform\Resources\Apps\alnevan\Core");
            }
            set
            {
                _settingsService.SetSetting<string>("RootAlnevanAppsPath", value);
            }
        }

        public static bool ShowGridLines
        {
            get
            {
                return _settingsService.GetSetting<bool>("ShowGridLines", false);
            }
            set
            {
                _settingsService.SetSetting<bool>("ShowGridLines", value);
            }
        }

        public static bool SaveOnInstall
        {
            get
            {
                return _settingsService.GetSetting<bool>("SaveOnInstall", false);
            }
            set
            {
                _settingsService.SetSetting<bool>("SaveOnInstall", value);
            }
        }

        public static bool AutoIncrementVersionOnSave
        {
            get
            {
                return _settingsService.GetSetting<bool>("AutoIncrementVersionOnSave", false);
            }
            set
            {
                _settingsService.SetSetting<bool>("AutoIncrementVersionOnSave", value);
            }
        }

        public static bool CheckOutIfReadOnly
        {
            get
            {
                // Defaults to true, as do ExpandApplicationsOnLoad and the three Show flags; the
                // other flags default to false.
                return _settingsService.GetSetting<bool>("CheckOutIfReadOnly", true);
            }
            set
            {
                _settingsService.SetSetting<bool>("CheckOutIfReadOnly", value);
            }
        }

        public static bool ExpandApplicationsOnLoad
        {
            get
            {
                return _settingsService.GetSetting<bool>("ExpandApplicationsOnLoad", true);
            }
            set
            {
                _settingsService.SetSetting<bool>("ExpandApplicationsOnLoad", value);
            }
        }

        public static bool MatchCase
        {
            get
            {
                return _settingsService.GetSetting<bool>("MatchCase", false);
            }
            set
            {
                _settingsService.SetSetting<bool>("MatchCase", value);
            }
        }

        public static bool OpenLastProject
        {
            get
            {
                return _settingsService.GetSetting<bool>("OpenLastProject", false);
            }
            set
            {
                _settingsService.SetSetting<bool>("OpenLastProject", value);
            }
        }

        public static string LastProject
        {
            get
            {
                return _settingsService.GetSetting<string>("LastProject", string.Empty);
            }
            set
            {
                _settingsService.SetSetting<string>("LastProject", value);
            }
        }

        public static string LastEnvironment
        {
            get
            {
                return _settingsService.GetSetting<string>("LastEnvironment", string.Empty);
            }
            set
            {
                _settingsService.SetSetting<string>("LastEnvironment", value);
            }
        }

        public static string LastPublishedDomainKey
        {
            get
            {
                // Defaults to null, unlike the other Last* strings, which default to empty.
                return _settingsService.GetSetting<string>("LastPublishedDomainKey", null);
            }
            set
            {
                _settingsService.SetSetting<string>("LastPublishedDomainKey", value);
            }
        }

        public static string LastPublishedDevGroup
        {
            get
            {
                return _settingsService.GetSetting<string>("LastPublishedDevGroup", string.Empty);
            }
            set
            {
                _settingsService.SetSetting<string>("LastPublishedDevGroup", value);
            }
        }

        public static string LastHostEnvironment
        {
            get
            {
                return _settingsService.GetSetting<string>("LastHostEnvironment", string.Empty);
            }
            set
            {
                _settingsService.SetSetting<string>("LastHostEnvironment", value);
            }
        }

        public static bool ShowErrors
        {
            get
            {
                return _settingsService.GetSetting<bool>("ShowErrors", true);
            }
            set
            {
                _settingsService.SetSetting<bool>("ShowErrors", value);
            }
        }

        public static bool ShowMessages
        {
            get
            {
                return _settingsService.GetSetting<bool>("ShowMessages", true);
            }
            set
            {
                _settingsService.SetSetting<bool>("ShowMessages", value);
            }
        }

        public static bool ShowWarnings
        {
            get
            {
                return _settingsService.GetSetting<bool>("ShowWarnings", true);
            }
            set
            {
                _settingsService.SetSetting<bool>("ShowWarnings", value);
            }
        }

        public static string Username
        {
            get
            {
                return _settingsService.GetSetting<string>("Username", string.Empty);
            }
            set
            {
                _settingsService.SetSetting<string>("Username", value);
            }
        }

        public static byte[] Password
        {
            get
            {
                // The default argument is evaluated before the call, so Protect runs on every
                // read, even when a stored password exists.
                return _settingsService.GetSetting<byte[]>("Password", CredentialManager.Protect(string.Empty));
            }
            set
            {
                _settingsService.SetSetting<byte[]>("Password", value);
            }
        }

        /// <summary>
        /// The key is the prefix plus the name: "Dev" reads "EnvironmentUsernameDev"; a null name
        /// concatenates as empty and reads the plain prefix key.
        /// </summary>
        public static string EnvironmentUsername(string environmentName)
        {
            return _settingsService.GetSetting<string>("EnvironmentUsername" + environmentName, string.Empty);
        }

        /// <summary>
        /// Same key scheme as EnvironmentUsername, with the same protected-empty default as
        /// Password, evaluated on every call.
        /// </summary>
        public static byte[] EnvironmentPassword(string environmentName)
        {
            return _settingsService.GetSetting<byte[]>("EnvironmentPassword" + environmentName, CredentialManager.Protect(string.Empty));
        }

        /// <summary>
        /// Overloads are told apart by arity: one argument reads, two arguments write.
        /// </summary>
        public static void EnvironmentUsername(string environmentName, string username)
        {
            _settingsService.SetSetting<string>("EnvironmentUsername" + environmentName, username);
        }

        /// <summary>
        /// Writes the bytes under the same key that the one-argument overload reads.
        /// </summary>
        public static void EnvironmentPassword(string environmentName, byte[] password)
        {
            _settingsService.SetSetting<byte[]>("EnvironmentPassword" + environmentName, password);
        }

        public static bool LaunchCompareNonModally
        {
            get
            {
                return _settingsService.GetSetting<bool>("LaunchCompareNonModally", false);
            }
            set
            {
                _settingsService.SetSetting<bool>("LaunchCompareNonModally", value);
            }
        }

        public static string CompareTool
        {
            get
            {
                string tool = _settingsService.GetSetting<string>("CompareTool", string.Empty);

                // Fixup stale setting
                if (tool == "Automatic")
                {
                    // The stored "Automatic" is reported as empty but left in storage, so this
                    // branch runs on every read.
                    return String.Empty;
                }
                else if (tool == "Visual Studio 2015/2017")
                {
                    // Example: a stored "Visual Studio 2015/2017" returns "Visual Studio" and is
                    // written back through the setter, so the next read matches neither branch.
                    tool = "Visual Studio";

                    // Reset value so next time the method is accessed the setting is in the correct format
                    CompareTool = tool;
                }

                // Any other stored text, including empty, is returned unchanged.
                return tool;
            }
            set
            {
                _settingsService.SetSetting<string>("CompareTool", value);
            }
        }

        public static string MergeTool
        {
            get
            {
                // Mirrors CompareTool with the MergeTool key: the same two labels are rewritten,
                // and only the second one is persisted.
                string tool = _settingsService.GetSetting<string>("MergeTool", string.Empty);

                // Fixup stale setting
                if (tool == "Automatic")
                {
                    return String.Empty;
                }
                else if (tool == "Visual Studio 2015/2017")
                {
                    tool = "Visual Studio";

                    // Reset value so next time the method is accessed the setting is in the correct format
                    MergeTool = tool;
                }

                return tool;
            }
            set
            {
                _settingsService.SetSetting<string>("MergeTool", value);
            }
        }

        public static string CultureCode
        {
            get
            {
                // The only string preference with a non-empty default.
                return _settingsService.GetSetting<string>("CultureCode", "en");
            }
            set
            {
                _settingsService.SetSetting<string>("CultureCode", value);
            }
        }

        public static IEnumerable<string> RecentProjects
        {
            get
            {
                // Absent keys yield an empty sequence rather than null, so callers can enumerate
                // without a null check.
                return _settingsService.GetSetting<IEnumerable<string>>("RecentProjects", Enumerable.Empty<string>());
            }
            set
            {
                _settingsService.SetSetting<IEnumerable<string>>("RecentProjects", value);
            }
        }

        public static IEnumerable<int> ReadAnnouncements
        {
            get
            {
                return _settingsService.GetSetting<IEnumerable<int>>("ReadAnnouncements", Enumerable.Empty<int>());
            }
            set
            {
                _settingsService.SetSetting<IEnumerable<int>>("ReadAnnouncements", value);
            }
        }

        public static string Workspace
        {
            get
            {
                return _settingsService.GetSetting<string>("Workspace", string.Empty);
            }
            set
            {
                _settingsService.SetSetting<string>("Workspace", value);
            }
        }

        public static void Reset()
        {
            // Delegates entirely to the service; the static class keeps no cached values to clear.
            _settingsService.Reset();
        }
    }

    /// <summary>
    /// Interaction logic for ViewSettingsView.xaml
    /// </summary>
    public partial class ViewSettingsView : UserControl
    {
        public ViewSettingsView()
        {
            // Loads the control's XAML content; named elements are unset until this runs.
            InitializeComponent();
        }
    }

    /// <summary>
    /// Follows the same snapshot, edit and apply cycle as ProjectSettingsViewModel, for a single
    /// flag.
    /// </summary>
    [Export(typeof(ISettingsEditor))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ViewSettingsViewModel : ViewModel, ISettingsEditor
    {
        /// <summary>
        /// Snapshot taken at construction; a later change to Settings is not seen by an existing
        /// instance.
        /// </summary>
        private bool _showGridLines = Settings.ShowGridLines;

        public ViewSettingsViewModel()
        {
        }

        public override string Name
        {
            get
            {
                return "View Settings";
            }
            set
            {
            }
        }

        public string SettingsPageName
        {
            get
            {
                // The page name and the path are resource strings that group this grid page under
                // the view path.
                return Resources.SettingsPageGrid;
            }
        }

        public string SettingsPagePath
        {
            get
            {
                return Resources.SettingsPageView;
            }
        }

        public bool ShowGridLines
        {
            get
            {
                return _showGridLines;
            }
            set
            {
                // The comparison prevents a notification when the value does not change.
                if (_showGridLines != value)
                {
                    _showGridLines = value;
                    DirtyNotifyOfPropertyChange("ShowGridLines");
                }
            }
        }

        public int Order
        {
            get
            {
                // Constant; the project page returns 2.
                return 1;
            }
        }

        public void ApplyChanges()
        {
            // The edited flag reaches storage only here.
            Settings.ShowGridLines = ShowGridLines;
        }
    }
}
