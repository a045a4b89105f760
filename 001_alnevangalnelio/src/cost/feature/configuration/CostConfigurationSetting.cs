/*
 * Holds one cost configuration setting as a property tree. The View, Edit and Configure actions
 * and the entry type filter collection are written into Properties and also cached in fields.
 * onPropertiesSet refills those fields from the children named "View", "Edit", "Configure" and
 * "EntryTypeFilters", so a setting loaded from a PropertyCollection exposes the same typed objects
 * that the setters produced. The static Create factory picks a concrete subclass from the incoming
 * collection's property name. AttributeName has no field and is read from Properties on every
 * call.
 */
using System;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.cost.feature.configuration
{
    public class CostConfigurationSetting
        : Propertied
    {
        /// <summary>
        /// Key names used under Properties; "Configure", "EntryTypeFilters" and "AttributeName" are
        /// not listed here and are written as literals further down.
        /// </summary>
        public new static class Names
        {
            /// <summary>
            /// Default property name, used by the parameterless constructor.
            /// </summary>
            public const String ConfigurationSetting = nameof(ConfigurationSetting);

            public const string View = nameof(View);

            public const string Edit = nameof(Edit);
        }
        /// <summary>
        /// _view, _edit and _configure mirror the matching child collections; they are set by the
        /// setters and by onPropertiesSet, and stay null while no child exists.
        /// </summary>
        private CostConfigurationSettingAction
            _view;

        private CostConfigurationSettingAction
            _edit;

        private CostConfigurationSettingAction
            _configure;

        /// <summary>
        /// Null until the first EntryTypeFilter call, or until a reload finds an "EntryTypeFilters"
        /// child.
        /// </summary>
        private EntryTypeFilterCollection
            _entryTypeFilters;

        public string AttributeName()
        {
            // There is no backing field, so the value survives a reload without any step in
            // onPropertiesSet.
            return Properties.String("AttributeName");
        }
        public CostConfigurationSetting AttributeName(string attributeName)
        {
            Properties.String("AttributeName", attributeName);
            return this;
        }

        /// <summary>
        /// Gets "View" value.
        /// </summary>
        public CostConfigurationSettingAction View()
        {
            return _view;
        }

        /// <summary>
        /// Sets "View" value.
        /// </summary>
        /// <param name="view">"View" value.</param>
        /// <returns>The class instance.</returns>
        public CostConfigurationSetting View(CostConfigurationSettingAction view)
        {
            // The field and the "View" child are updated together; passing null sets the field to
            // null and hands null to Properties.Properties for that key.
            _view = view;

            Properties.Properties(Names.View, view == null ? null : view.Properties);

            return this;
        }

        /// <summary>
        /// Gets "Edit" value.
        /// </summary>
        public CostConfigurationSettingAction Edit()
        {
            return _edit;
        }

        /// <summary>
        /// Sets "Edit" value.
        /// </summary>
        /// <param name="edit">"Edit" value.</param>
        /// <returns>The class instance.</returns>
        public CostConfigurationSetting Edit(CostConfigurationSettingAction edit)
        {
            _edit = edit;

            Properties.Properties(Names.Edit, edit == null ? null : edit.Properties);

            return this;
        }

        /// <summary>
        /// There is no Names constant for Configure, so the literal "Configure" here, in the setter
        /// and in onPropertiesSet must stay identical or a reload loses the value.
        /// </summary>
        public CostConfigurationSettingAction Configure()
        {
            return _configure;
        }
        public CostConfigurationSetting Configure(CostConfigurationSettingAction configure)
        {
            _configure = configure;

            Properties.Properties("Configure", configure == null ? null : configure.Properties);

            return this;
        }

        /// <summary>
        /// The collection is created on first use under "EntryTypeFilters", the child that
        /// onPropertiesSet reads, so filters added here come back after reload.
        /// </summary>
        public CostConfigurationSetting EntryTypeFilter(EntryTypeFilter filter)
        {
            // The collection is created lazily, so a setting that never gets a filter writes no
            // "EntryTypeFilters" child.
            if (_entryTypeFilters == null)
                _entryTypeFilters =
                  new EntryTypeFilterCollection(
                    Properties.New("EntryTypeFilters"));
            _entryTypeFilters.Add(filter);

            return this;
        }
        public CostConfigurationSetting Remove(EntryTypeFilter filter)
        {
            // With no collection yet, or an empty one, nothing is removed and the instance is
            // still returned for chaining.
            if (_entryTypeFilters != null && _entryTypeFilters.Any())
                _entryTypeFilters.Remove(filter);

            return this;
        }
        public IOrdered<EntryTypeFilter> EntryTypeFilters()
        {
            // While the field is null, callers get OrderedHelper's Empty set rather than null.
            return _entryTypeFilters ?? OrderedHelper<EntryTypeFilter>.Empty;
        }

        /// <summary>Constructs an instance of the following objects depending on [`properties` name].  If no match is found, null is returned.    
        /// | propertyName     |  objectType              |
        /// |------------------|--------------------------|
        /// | CostUnit |  CostUnitEntryTypeSetting |
        /// | Tax |  TaxEntryTypeSetting |
        /// </summary>
        /// <param name="properties">The object to be created.</param>
        public static CostConfigurationSetting Create(PropertyCollection properties)
        {
            // The match is on the exact property name: "CostUnit" and "Tax" build their
            // subclasses, and any other name, such as "CostUnits", returns null instead of a base
            // instance.
            switch (properties.PropertyName)
            {
                case "CostUnit":
                    return new CostUnitEntryTypeSetting(properties);
                case "Tax":
                    return new TaxEntryTypeSetting(properties);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Runs base first, then rebuilds each cached field from its child. A missing child leaves
        /// its field untouched, so this method never clears a value that a setter assigned earlier.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection viewProperty = Properties.Properties(Names.View);
            if (viewProperty != null)
            {
                CostConfigurationSettingAction view = new CostConfigurationSettingAction(viewProperty);
                _view = view;
            }

            PropertyCollection editProperty = Properties.Properties(Names.Edit);
            if (editProperty != null)
            {
                CostConfigurationSettingAction edit = new CostConfigurationSettingAction(editProperty);
                _edit = edit;
            }

            PropertyCollection configureProperty = Properties.Properties("Configure");
            if (configureProperty != null)
            {
                CostConfigurationSettingAction configure = new CostConfigurationSettingAction(configureProperty);
                _configure = configure;
            }

            // Reads the same key that EntryTypeFilter creates, so filters added before a reload
            // are wrapped again here.
            PropertyCollection entryTypeFiltersProperty = Properties.Properties("EntryTypeFilters");
            if (entryTypeFiltersProperty != null)
            {
                _entryTypeFilters = new EntryTypeFilterCollection(entryTypeFiltersProperty);
            }
        }

        /// <summary>Parameterless constructor to prevent instantiation of "Properties" object without specifying name.</summary>
        public CostConfigurationSetting()
          : base(Names.ConfigurationSetting)
        { }

        /// <summary>
        /// Lets a caller choose the property name instead of the default "ConfigurationSetting".
        /// </summary>
        public CostConfigurationSetting(String name)
          : base(name)
        { }

        /// <summary>Constructs the class initializing values from "Properties" object.</summary>
        /// <param name="properties">The properties object.</param>
        public CostConfigurationSetting(PropertyCollection properties)
          : base(properties)
        { }
    }
}
