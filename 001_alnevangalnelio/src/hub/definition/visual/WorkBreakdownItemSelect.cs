/*
 * Defines a query field that selects work breakdown items, keeping its item type, selection mode,
 * grouping level, filter, settings and resolved settings in one property collection. The four
 * nested objects are also cached as typed wrappers. Each setter writes both the cache and the
 * collection, and onPropertiesSet rebuilds the caches from a loaded collection. ResolveSettings
 * turns the authored settings into ResolvedSettings for a given runtime context. Implementing
 * IAppPartReference makes it one of the children that Visual.ReplacePart can match and swap.
 */
using alnevan.galnelio.app.parts;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class WorkBreakdownItemSelect
        : QueryField<WorkBreakdownItemSelect>, ITypedSettingsProvider<WorkBreakdownItemSelectSettings>, IAppPartReference
    {
        /// <summary>
        /// Keys under which each value and nested collection is stored in Properties; getters,
        /// setters and onPropertiesSet must all use the same key.
        /// </summary>
        private class Names
        {
            public const string SelectionMode = "SelectionMode";
            public const string ItemType = "ItemType";
            public const string GroupingLevel = "GroupingLevel";
            public const string Settings = "Settings";
            public const string ResolvedSettings = "ResolvedSettings";
            public const string Filter = "Filter";
        }

        /// <summary>
        /// Typed views of the sub-collections stored under the matching Names keys; they must stay
        /// in step with Properties, which onPropertiesSet reads them back from.
        /// </summary>
        private WorkBreakdownItemGroupingLevel _groupingLevel;
        private WorkBreakdownItemSelectSettings _settings;
        private WorkBreakdownItemSelectSettings _resolvedSettings;
        private WorkBreakdownItemFilter _filter;

        /// <summary>
        /// Gets the string Type of this object.
        /// </summary>
        public override string Type => "WorkBreakdownItemSelect";

        /// <summary>
        /// Gets or sets the <see cref="SelectionMode "/> of this <see cref="WorkBreakdownItemSelect "/>.
        /// </summary>
        [Bindable(true)]
        public SelectionMode SelectionMode()
        {
            // An unset mode reads as SelectionMode.Default.
            return Properties.EnumOrDefault(Names.SelectionMode, hub.definition.visual.SelectionMode.Default);
        }

        public WorkBreakdownItemSelect SelectionMode(SelectionMode selectionMode)
        {
            Properties.Enum(Names.SelectionMode, selectionMode);

            return this;
        }


        /// <summary>
        /// Sets the work breakdown item type for which we should search.
        /// </summary>
        [Bindable(true)]
        public WorkBreakdownItemType ItemType()
        {
            // With no stored value the item type reads as Activity.
            return Properties.EnumOrDefault<WorkBreakdownItemType>(Names.ItemType, WorkBreakdownItemType.Activity);
        }

        public WorkBreakdownItemSelect ItemType(WorkBreakdownItemType itemType)
        {
            Properties.Enum(Names.ItemType, itemType);

            return this;
        }

        /// <summary>
        /// Sets the <see cref="WorkBreakdownItemGroupingLevel" /> to indicate at which level(s) of the tree
        /// should the data should be grouped when displayed to the user (ie, group for cost unit
        /// exposures at the Phase level in the tree).
        /// </summary>
        [Bindable(true)]
        public WorkBreakdownItemGroupingLevel GroupingLevel()
        {
            return _groupingLevel;
        }

        /// <summary>
        /// A null argument is written through to both the cache and, via the null-conditional, the
        /// collection entry.
        /// </summary>
        public WorkBreakdownItemSelect GroupingLevel(WorkBreakdownItemGroupingLevel groupingLevel)
        {
            _groupingLevel = groupingLevel;

            Properties.Properties(Names.GroupingLevel, groupingLevel?.Properties);

            return this;
        }

        /// <summary>
        /// Gets or sets the <see cref="WorkBreakdownItemSelectSettings" /> of the <see cref="WorkBreakdownItemSelect"/>.
        /// </summary>
        [Bindable(true)]
        public WorkBreakdownItemSelectSettings Settings()
        {
            return _settings;
        }

        public WorkBreakdownItemSelect Settings(WorkBreakdownItemSelectSettings settings)
        {
            _settings = settings;

            Properties.Properties(Names.Settings, settings?.Properties);

            return this;
        }

        [Bindable(false)]
        public WorkBreakdownItemSelectSettings ResolvedSettings()
        {
            return _resolvedSettings;
        }

        public WorkBreakdownItemSelect ResolvedSettings(WorkBreakdownItemSelectSettings resolvedSettings)
        {
            _resolvedSettings = resolvedSettings;

            Properties.Properties(Names.ResolvedSettings, resolvedSettings?.Properties);

            return this;
        }

        /// <summary>
        /// Does nothing when Settings is null, leaving any earlier ResolvedSettings in place.
        /// Otherwise the settings object evaluates its expressions against the context with an
        /// empty callback. The result is stored through the ResolvedSettings setter, so it also
        /// lands in the property collection.
        /// </summary>
        public void ResolveSettings(IRuntimeContext context)
        {
            if (Settings() != null)
            {
                WorkBreakdownItemSelectSettings resolvedSetting =
                    Settings().ResolveSettings(context, s => { });
                ResolvedSettings(resolvedSetting);
            }
        }

        [Bindable(true)]
        public WorkBreakdownItemFilter Filter()
        {
            return _filter;
        }

        /// <summary>
        /// The setter's name differs from the getter Filter, but both use the Filter key, which
        /// onPropertiesSet also reads.
        /// </summary>
        public WorkBreakdownItemSelect WorkBreakdownItemFilter(WorkBreakdownItemFilter filter)
        {
            _filter = filter;

            Properties.Properties(Names.Filter, filter?.Properties);

            return this;
        }

        #region Ctor

        /// <summary>
        /// Default constructor.
        /// </summary>
        public WorkBreakdownItemSelect()
            : base("WorkBreakdownItemSelect")
        {
        }

        public WorkBreakdownItemSelect(PropertyCollection properties)
            : base(properties)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each wrapper is recreated only when its key is present, and a missing key leaves the
        /// field as it was, so a value set earlier is not cleared by this pass. The base call
        /// restores the border, location, conditions and permissions held by Visual.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection groupingLevelProperties = Properties.Properties(Names.GroupingLevel);
            if (groupingLevelProperties != null)
            {
                _groupingLevel = new WorkBreakdownItemGroupingLevel(groupingLevelProperties);
            }

            PropertyCollection settingsProperties = Properties.Properties(Names.Settings);
            if (settingsProperties != null)
            {
                _settings = new WorkBreakdownItemSelectSettings(settingsProperties);
            }

            PropertyCollection resolvedSettingsProperties = Properties.Properties(Names.ResolvedSettings);
            if (resolvedSettingsProperties != null)
            {
                _resolvedSettings = new WorkBreakdownItemSelectSettings(resolvedSettingsProperties);
            }

            PropertyCollection filterProperties = Properties.Properties(Names.Filter);
            if (filterProperties != null)
            {
                _filter = new WorkBreakdownItemFilter(filterProperties);
            }
        }

        #endregion
    }
}
