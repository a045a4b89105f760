/*
 * Cost is a feature that holds four optional parts: a work breakdown, a cost breakdown
 * configuration, a collection of cost configuration settings and a guard configuration. Each part
 * lives as a nested property collection under a key from Names, and a typed wrapper for it is
 * cached in a field. The setters write the part's property collection into this feature's
 * Properties and cache the wrapper. onPropertiesSet rebuilds the wrappers from stored properties
 * on load. GetAppSettings then turns the loaded configuration's Definition into one app setting.
 */
using System.Linq;
using alnevan.galnelio.app.setting;
using alnevan.galnelio.cost.costbreakdown;
using alnevan.galnelio.cost.feature;
using alnevan.galnelio.cost.feature.configuration;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;


namespace alnevan.galnelio.feature
{
    [Bindable(true)]
    public class Cost : Feature, IAppSettingProvider
    {
        /// <summary>
        /// Typed view of the nested collection under Names.WorkBreakdown; both the setter and
        /// onPropertiesSet keep it in step with Properties.
        /// </summary>
        private WorkBreakdown _workbreakdownCostFeature;
        private CostBreakdownConfiguration _costBreakdownConfiguration;
        private CostConfigurationSettingCollection _configuration;
        private GuardConfiguration _guardConfiguration;
        

        public Cost()
            : base("Cost")
        {
        }

        public Cost(PropertyCollection properties)
            :base(properties)
        {
        }

        [Bindable(true)]
        public WorkBreakdown WorkBreakdown()
        {
            return _workbreakdownCostFeature;
        }

        public Cost WorkBreakdown(WorkBreakdown workBreakdown)
        {
            // The child's collection is stored in Properties so that the saved state matches the
            // cached field; null is passed on when the argument is null.
            Properties.Properties(Cost.Names.WorkBreakdown, ((workBreakdown != null) ? workBreakdown.Properties : null));
            _workbreakdownCostFeature = workBreakdown;
            return this;
        }

        [Bindable(true)]
        public CostBreakdownConfiguration CostBreakdown()
        {
            return _costBreakdownConfiguration;
        }

        public Cost CostBreakdown(CostBreakdownConfiguration costBreakdown)
        {
            Properties.Properties(Cost.Names.CostBreakdownConfiguration, ((costBreakdown != null) ? costBreakdown.Properties : null));
            _costBreakdownConfiguration = costBreakdown;
            return this;
        }

        public CostConfigurationSettingCollection Configuration()
        {
            return _configuration;
        }

        /// <summary>
        /// Returns the first configuration entry whose runtime type is T, found with OfType.
        /// Example: if two entries are of type T, the earlier one wins. If no configuration was
        /// loaded, or nothing matches, it returns default(T), which is null for reference types.
        /// </summary>
        public T CostConfigurationSetting<T>()
        {

            if (_configuration != null)
            {
                return _configuration.OfType<T>().FirstOrDefault();
            }
            else
            {
                return default(T);
            }
        }

        [Bindable(true)]
        public GuardConfiguration GuardConfiguration()
        {
            return _guardConfiguration;
        }

        public Cost GuardConfiguration(GuardConfiguration guardConfiguration)
        {
            Properties.Properties(Cost.Names.GuardConfiguration, ((guardConfiguration != null) ? guardConfiguration.Properties : null));
            _guardConfiguration = guardConfiguration;
            return this;
        }

        #region Load Properties
        /// <summary>
        /// Each cached wrapper is rebuilt only when its nested collection exists; a missing
        /// collection leaves that field as it was and does not reset it to null.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection workBreakdown = Properties.Properties(Cost.Names.WorkBreakdown);
            if(workBreakdown != null)
            {
                _workbreakdownCostFeature = new WorkBreakdown(workBreakdown);
            }

            PropertyCollection costBreakdown = Properties.Properties(Cost.Names.CostBreakdownConfiguration);
            if(costBreakdown != null)
            {
                _costBreakdownConfiguration = new CostBreakdownConfiguration(costBreakdown);
            }

            // The configuration collection is assigned only here, so Configuration(),
            // CostConfigurationSetting<T> and GetAppSettings see it only after properties have
            // been loaded.
            PropertyCollection costConfiguration = Properties.Properties(Cost.Names.Configuration);
            if (costConfiguration != null)
            {
                _configuration = new CostConfigurationSettingCollection(costConfiguration);
            }

            PropertyCollection guardConfiguration = Properties.Properties(Cost.Names.GuardConfiguration);
            if (guardConfiguration != null)
            {
                _guardConfiguration = new GuardConfiguration(guardConfiguration);
            }

        }

        #endregion

        #region Settings

        /// <summary>
        /// Returns null when no configuration was loaded. Otherwise it returns a collection named
        /// "Cost" holding a single CostAppSetting whose default value is the configuration's
        /// Definition text.
        /// </summary>
        public AppSettingCollection GetAppSettings()
        {
            if (_configuration != null)
            {
                AppSettingCollection settings = new AppSettingCollection("Cost");

                string costConfigDefinition = _configuration.Definition;

                CostAppSetting costSetting = new CostAppSetting();
                costSetting.Name(Names.CostAppSettingName);
                costSetting.Label(Names.CostAppSettingsLabel);
                costSetting.DefaultValue(costConfigDefinition);

                settings.Add(costSetting);
                return settings;
            }
            return null;
        }
        #endregion

        /// <summary>
        /// These keys are the property names used both to write and to read the nested collections,
        /// so renaming one stops existing stored data from loading.
        /// </summary>
        public new static class Names
        {
            public const string WorkBreakdown = "WorkBreakdown";
            public const string CostBreakdownConfiguration = "CostBreakdownConfiguration";
            public const string Configuration = "Configuration";
            public const string CostAppSettingName = "CostSetting";
            public const string CostAppSettingsLabel = "[CostAppSettings_Label]";
            public const string GuardConfiguration = "GuardConfiguration";
        }
        
        
    }
}
