/*
 * Configures a cost item that consolidates work breakdown item totals. String settings are stored
 * under their own keys, and two settings objects are stored as child collections. Settings holds
 * the unresolved analysis settings. ResolveSettings resolves them against a runtime context, may
 * overwrite AnalysisType from the result, and stores that result as ResolvedSettings. Both
 * settings objects are cached in fields and mirrored into Properties when set. onPropertiesSet
 * restores only the Settings field from stored properties; the resolved field changes only through
 * its setter. The class also implements ITypedSettingsProvider for
 * WorkBreakdownItemAnalysisSettings.
 */
using System.ComponentModel;
using alnevan.galnelio.cost.workbreakdown;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;
using Action = System.Action;

namespace alnevan.galnelio.hub.definition.variable.cost
{
    public class ConsolidatedWorkBreakdownItemTotalsVariableItem : CostVariableItem, ITypedSettingsProvider<WorkBreakdownItemAnalysisSettings>
    {
        /// <summary>
        /// Names the new collection ConsolidatedWorkBreakdownItemTotals, the constant
        /// CostVariableItemCollection switches on.
        /// </summary>
        public ConsolidatedWorkBreakdownItemTotalsVariableItem() : base(Names.ConsolidatedWorkBreakdownItemTotals)
        {

        }

        public ConsolidatedWorkBreakdownItemTotalsVariableItem(PropertyCollection properties) : base(properties) { }

        public new ConsolidatedWorkBreakdownItemTotalsVariableItem Name(string name)
        {
            return (ConsolidatedWorkBreakdownItemTotalsVariableItem)base.Name(name);
        }



        /// <summary>
        /// Entities to select
        /// </summary>
        /// <returns></returns>
        [Bindable(true)]
        public string Entities()
        {
            return Properties.String(Names.Entities);
        }

        public ConsolidatedWorkBreakdownItemTotalsVariableItem Entities(string entities)
        {
            Properties.String(Names.Entities, entities);
            return this;
        }


        /// <summary>
        /// Variable that the WorkBreakdownItem entities are resolved into for each activity. Required.
        /// An entity must be selected in the settings to apply balances as exported out of this variable.
        /// </summary>
        /// <returns></returns>
        [Bindable(true)]
        public string ResolvedWorkBreakdownItemEntityVariable()
        {
            return Properties.String(Names.ResolvedWorkBreakdownItemEntityVariable);

        }


        public ConsolidatedWorkBreakdownItemTotalsVariableItem ResolvedWorkBreakdownItemEntityVariable(string variableName)
        {
            Properties.String(Names.ResolvedWorkBreakdownItemEntityVariable, variableName);
            return this;
        }


        /// <summary>
        /// Variable to capture in a single query the Costs for BudgetSetTotals required. Optional.
        /// The specified Path will be used to retrieve the cost using the ExpenseUnitPath and cost type in the Entities condition.
        /// </summary>
        /// <returns></returns>
        [Bindable(true)]
        public string ExpenseTotalVariable()
        {
            return Properties.String(Names.ExpenseTotalVariable);

        }

        /// <summary>
        /// ExpenseTotalVariable and FundingTotalVariable hold only variable names; nothing here
        /// checks that those variables exist or match the chosen analysis type.
        /// </summary>
        public ConsolidatedWorkBreakdownItemTotalsVariableItem ExpenseTotalVariable(string variableName)
        {
            Properties.String(Names.ExpenseTotalVariable, variableName);
            return this;
        }


        /// <summary>
        /// Variable to capture in a single query the Costs for BudgetSetTotals required. Optional.
        /// The specified Path will be used to retrieve the cost using the FundUnitPath and cost type in the Entities condition.
        /// </summary>
        /// <returns></returns>
        [Bindable(true)]
        public string FundingTotalVariable()
        {
            return Properties.String(Names.FundingTotalVariable);

        }

        public ConsolidatedWorkBreakdownItemTotalsVariableItem FundingTotalVariable(string variableName)
        {
            Properties.String(Names.FundingTotalVariable, variableName);
            return this;
        }

        /// <summary>
        /// Set the Analysis to reference FundUnit or ExpenseUnit
        /// </summary>
        /// <returns></returns>
        [Bindable(true)]
        public WorkBreakdownAnalysisType AnalysisType()
        {
            // An unset AnalysisType reads as WorkBreakdownAnalysisType.Default; ResolveSettings
            // can overwrite it.
            return Properties.EnumOrDefault(Names.AnalysisType, WorkBreakdownAnalysisType.Default);

        }

        public ConsolidatedWorkBreakdownItemTotalsVariableItem AnalysisType(WorkBreakdownAnalysisType analysisType)
        {
            Properties.Enum(Names.AnalysisType, analysisType);
            return this;
        }


        /// <summary>
        /// Cached wrappers for the two settings children; each setter keeps its field and the
        /// stored child in step.
        /// </summary>
        private WorkBreakdownItemAnalysisSettings _settings;
        private WorkBreakdownItemAnalysisSettings _resolvedSettings;

        public WorkBreakdownItemAnalysisSettings Settings()
        {
            return _settings;
        }

        /// <summary>
        /// Stores the object in the field and hands its Properties to the Settings key, so a later
        /// rebuild through onPropertiesSet sees the same data. With null, null is handed on.
        /// </summary>
        public ConsolidatedWorkBreakdownItemTotalsVariableItem Settings(WorkBreakdownItemAnalysisSettings settings)
        {
            _settings = settings;
            Properties.Properties(Names.Settings, settings?.Properties);
            return this;
        }

        /// <summary>
        /// Returns only what was set on this instance through the setter or ResolveSettings; it is
        /// null before either has run.
        /// </summary>
        public WorkBreakdownItemAnalysisSettings ResolvedSettings()
        {
            return _resolvedSettings;
        }

        public ConsolidatedWorkBreakdownItemTotalsVariableItem ResolvedSettings(WorkBreakdownItemAnalysisSettings resolvedSettings)
        {
            _resolvedSettings = resolvedSettings;
            Properties.Properties(Names.ResolvedSettings, resolvedSettings?.Properties);
            return this;
        }

        /// <summary>
        /// Does nothing when no Settings are set. Otherwise it resolves them against the context,
        /// possibly updates AnalysisType, and stores the result, which may be null, as
        /// ResolvedSettings.
        /// </summary>
        public void ResolveSettings(IRuntimeContext context)
        {
            if (Settings() != null)
            {
                var ret = Settings().ResolveSettings(context, s =>
                 {
                 });

                if (ret != null)
                {
                    // The resolved analysis type is text. It replaces the stored enum only when
                    // the text is non-empty and EnumHelper reports a successful parse; a failed
                    // parse leaves the current AnalysisType unchanged.
                    if (!string.IsNullOrEmpty(ret.AnalysisType()))
                    {
                        WorkBreakdownAnalysisType analysisType = WorkBreakdownAnalysisType.Default;
                        if (EnumHelper<WorkBreakdownAnalysisType>.TryParse(ret.AnalysisType(), out analysisType))
                        {
                            AnalysisType(analysisType);
                        }
                    }
                }

                // Runs even when ret is null, which then clears the cached resolved settings and
                // passes null to the stored key.
                ResolvedSettings(ret);
            }

        }

        /// <summary>
        /// Rebuilds only the Settings wrapper from stored properties; ResolvedSettings keeps
        /// whatever its field holds until ResolveSettings or its setter runs again.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var settings = Properties.Properties(Names.Settings);
            if (settings != null)
                _settings =
                    new WorkBreakdownItemAnalysisSettings(settings);

        }


        internal static class Names
        {
            public const string ConsolidatedWorkBreakdownItemTotals = "ConsolidatedWorkBreakdownItemTotals";
            public const string Entities = "Entities";
            public const string ResolvedWorkBreakdownItemEntityVariable = "ResolvedWorkBreakdownItemEntityVariable";
            public const string ExpenseTotalVariable = "ExpenseTotalVariable";
            public const string FundingTotalVariable = "FundingTotalVariable";
            public const string AnalysisType = "AnalysisType";
            public const string Settings = "Settings";
            public const string ResolvedSettings = "ResolvedSettings";
        }
    }
}
