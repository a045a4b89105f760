/*
 * Defines a work-breakdown item select field whose configuration lives in the base Properties
 * collection. Each fluent setter stores a typed object in a private field and also writes that
 * object's property collection under a fixed key. When the field is loaded from properties,
 * onPropertiesSet rebuilds the typed objects from those keys. The nested-object getters read only
 * the cached fields, so they stay null until a setter or onPropertiesSet has run. ResolveSettings
 * builds a second settings object and stores it as ResolvedSettings, leaving the authored Settings
 * as they were.
 */
using alnevan.galnelio.hub;
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.Numerics;


namespace alnevan.galnelio.hub.definition.visual
{
    using system;
    using alnevan.galnelio;
    using hub.expression;

    [Bindable(true)]
    public class WorkBreakdownItemSelectItemsField : ItemsField<WorkBreakdownItemSelectItemsField>, ITypedSettingsProvider<WorkBreakdownItemSelectSettings>
    {

        /// <summary>
        /// Cached typed view of the "GroupingLevel" sub-collection, kept in step with Properties by
        /// GroupingLevel(level) and by onPropertiesSet.
        /// </summary>
        private WorkBreakdownItemGroupingLevel _groupingLevel;

        /// <summary>
        /// Holds the settings as authored, while _resolvedSettings holds the copy made by
        /// ResolveSettings; each is saved under its own key, so both survive a round trip through
        /// Properties.
        /// </summary>
        private WorkBreakdownItemSelectSettings _settings;
        private WorkBreakdownItemSelectSettings _resolvedSettings;

        private WorkBreakdownItemFilter _filter;

        [Bindable(true)]
        public WorkBreakdownItemType ItemType()
        {
            // Stored as an enum under "ItemType"; when the key is missing, Activity is returned.
            return Properties.EnumOrDefault<WorkBreakdownItemType>("ItemType", WorkBreakdownItemType.Activity);
        }

        public WorkBreakdownItemSelectItemsField ItemType(WorkBreakdownItemType itemType)
        {
            Properties.Enum("ItemType", itemType);
            return this;
        }

        /// <summary>
        /// Property that accepts the grouping levels and their properties
        /// </summary>
        /// <remarks>If some properties need to be applied only on certain levels,
        /// there is a need to override the onPropertiesSet and individual levels</remarks>
        [Bindable(true)]
        public WorkBreakdownItemGroupingLevel GroupingLevel()
        {
            return _groupingLevel;
        }

        public WorkBreakdownItemSelectItemsField GroupingLevel(WorkBreakdownItemGroupingLevel groupingLevel)
        {
            _groupingLevel = groupingLevel;

            // Writing the nested collection, or null when the level is cleared, keeps the
            // serialized properties matching the cached field, so a later onPropertiesSet rebuilds
            // the same level.
            Properties.Properties("GroupingLevel", groupingLevel?.Properties);

            return this;
        }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <returns></returns>
        public WorkBreakdownItemSelectSettings Settings()
        {
            return _settings;
        }

        /// <summary>
        /// Sets the settings.
        /// </summary>
        /// <param name="settings">The settings.</param>
        /// <returns></returns>
        public WorkBreakdownItemSelectItemsField Settings(WorkBreakdownItemSelectSettings settings)
        {
            _settings = settings;

            Properties.Properties("Settings", settings?.Properties);

            return this;
        }
      /// <summary>
      /// Gets the resolved settings.
      /// </summary>
      /// <returns></returns>
        public WorkBreakdownItemSelectSettings ResolvedSettings()
        {
            return _resolvedSettings;
        }

        /// <summary>
        /// Sets the resolved settings.
        /// </summary>
        /// <param name="resolvedSettings">The resolved settings.</param>
        /// <returns></returns>
        public WorkBreakdownItemSelectItemsField ResolvedSettings(WorkBreakdownItemSelectSettings resolvedSettings)
        {
            _resolvedSettings = resolvedSettings;

            Properties.Properties("ResolvedSettings", resolvedSettings?.Properties);

            return this;
        }

        /// <summary>
        /// Resolves the settings.
        /// </summary>
        /// <param name="context">The context.</param>
        public void ResolveSettings(IRuntimeContext context)
        {
            // With no settings, nothing is resolved and any earlier ResolvedSettings value is left
            // as it was.
            if (Settings() != null)
            {
                // Settings().ResolveSettings returns a new settings object instead of changing the
                // authored one; the callback passed here does nothing.
                var resolvedSettings = Settings().ResolveSettings(context, (s) =>
                {
                    return ;
                });

                // Storing through the setter also writes the "ResolvedSettings" sub-collection, so
                // the resolved values are serialized alongside the authored ones.
                ResolvedSettings(resolvedSettings);

            }
        }

        /// <summary>
        /// Workbreakdown filter property.
        /// </summary>
        public WorkBreakdownItemFilter Filter()
        {
            return _filter;
        }

        /// <summary>
        /// This is the setter for Filter; it writes under "Filter", the same key onPropertiesSet
        /// reads back.
        /// </summary>
        public WorkBreakdownItemSelectItemsField WorkBreakdownItemFilter(WorkBreakdownItemFilter filter)
        {
            _filter = filter;
            Properties.Properties("Filter", filter?.Properties);
            return this;
        }

        /// <summary>
        /// Parameterless construction passes "WorkBreakdownItemSelect" to the base ItemsField.
        /// </summary>
        public WorkBreakdownItemSelectItemsField() : base("WorkBreakdownItemSelect") { }

        public WorkBreakdownItemSelectItemsField(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            // Base handling runs first, then each nested object is rebuilt from its
            // sub-collection; a missing key leaves the matching field untouched rather than
            // clearing it.
            base.onPropertiesSet();

            var groupLvlProperties = Properties.Properties("GroupingLevel");
            if (groupLvlProperties != null) _groupingLevel = new WorkBreakdownItemGroupingLevel(groupLvlProperties);

            var settingsProperties = Properties.Properties("Settings");
            if (settingsProperties != null) _settings = new WorkBreakdownItemSelectSettings(settingsProperties);

            var resolvedSsettingsProperties = Properties.Properties("ResolvedSettings");
            if (resolvedSsettingsProperties != null) _resolvedSettings = new WorkBreakdownItemSelectSettings(resolvedSsettingsProperties);

            var filterProps = Properties.Properties("Filter");
            if (filterProps != null) _filter = new WorkBreakdownItemFilter(filterProps);
        }
    }
}
