/*
 * Holds an app's name, label, enabled flag and list visibility, together with its configurations
 * and lists. The copy constructor chains to the parameterless one so both lists exist, copies the
 * scalar values, then adds a new copy of each configuration and list, skipping any source list
 * that is null. GetRootConfiguration picks the configuration that belongs to no named list.
 */
using alnevan.galnelio.applist;
using alnevan.galnelio.configuration;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.app
{
    /// <summary>
    /// DebuggerDisplay makes the debugger show AppName in place of the type name.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("AppName={AppName}")]
    public class ConfigurableApp
    {
        public ConfigurableApp()
        {
            this.Configurations = new List<AppConfiguration>();
            this.Lists = new List<AppList>();
        }


        public ConfigurableApp(ConfigurableApp configurableApp) : this()
        {
            this.AppName = configurableApp.AppName;
            this.Label = configurableApp.Label;
            this.IsEnabled = configurableApp.IsEnabled;
            this.ListVisibility = configurableApp.ListVisibility;
            if (configurableApp.Configurations != null)
            {
                foreach (AppConfiguration configuration in configurableApp.Configurations)
                {
                    // The true argument is passed to each element's copy constructor, as it is for
                    // the lists below.
                    this.Configurations.Add(new AppConfiguration(configuration, true));
                }
            }
            if (configurableApp.Lists != null)
            {
                foreach (AppList list in configurableApp.Lists)
                {
                    this.Lists.Add(new AppList(list, true));
                }
            }
        }

        public string AppName
        {
            get;
            set;
        }
        public string Label
        {
            get;
            set;
        }
        public List<AppConfiguration> Configurations
        {
            get;
            set;
        }
        public List<AppList> Lists
        {
            get;
            set;
        }
        public bool IsEnabled
        {
            get;
            set;
        }

        public ListVisibilityType ListVisibility
        { get; set; }


        /// <summary>
        /// Returns the first configuration whose ListName is null or empty, or null when none
        /// matches. For ListNames "Orders", "" and "Tasks" it returns the second. FirstOrDefault
        /// throws ArgumentNullException if Configurations has been set to null.
        /// </summary>
        public AppConfiguration GetRootConfiguration()
        {
            return Configurations.FirstOrDefault(c => string.IsNullOrEmpty(c.ListName));
        }
    }
}
