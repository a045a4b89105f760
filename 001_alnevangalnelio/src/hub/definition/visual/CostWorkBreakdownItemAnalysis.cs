/*
 * Defines a visual that points at a path and carries an analysis type, a mode, five display labels
 * and two settings objects, all kept in its property collection. Settings and resolved settings
 * exist twice: as typed fields for callers and as nested property collections under "Settings" and
 * "ResolvedSettings". The setters write both copies, and onPropertiesSet rebuilds the typed fields
 * from the nested collections. ResolveSettings turns the configured settings into resolved ones
 * for a runtime context and stores the result through the same setter. Labels fall back to
 * bracketed tokens and go through the tokenizer during culturize.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class CostWorkBreakdownItemAnalysis : Visual<CostWorkBreakdownItemAnalysis>, ITypedSettingsProvider<WorkBreakdownItemAnalysisSettings>
    {
        #region Properties

        /// <summary>
        /// Typed copy of the "Settings" nested collection. It is null until the Settings setter or
        /// onPropertiesSet assigns it.
        /// </summary>
        WorkBreakdownItemAnalysisSettings _settings;
        /// <summary>
        /// Typed copy of the "ResolvedSettings" nested collection. It is filled by the
        /// ResolvedSettings setter, by ResolveSettings through that setter, or by onPropertiesSet.
        /// </summary>
        WorkBreakdownItemAnalysisSettings _resolvedSettings;

        public override string Type
        {
            get
            {
                return "CostWorkBreakdownItemAnalysis";
            }
        }

        #endregion // Properties

        #region Public members

        public CostWorkBreakdownItemAnalysis() : base("CostWorkBreakdownItemAnalysis") { }
        public CostWorkBreakdownItemAnalysis(PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        [PathEditor]
        public string Path()
        {
            return Properties.String("Path");
        }

        public CostWorkBreakdownItemAnalysis Path(string name)
        {
            Properties.String("Path", name);
            return this;
        }

        [Bindable(true)]
        public alnevan.galnelio.cost.workbreakdown.WorkBreakdownAnalysisType AnalysisType()
        {
            return Properties.EnumOrDefault("AnalysisType", alnevan.galnelio.cost.workbreakdown.WorkBreakdownAnalysisType.Default);
        }

        public CostWorkBreakdownItemAnalysis AnalysisType(alnevan.galnelio.cost.workbreakdown.WorkBreakdownAnalysisType analysisType)
        {
            Properties.Enum("AnalysisType", analysisType);
            return this;
        }

        /// <summary>
        /// Returns the cached field, not a fresh read of Properties, so settings that exist only in
        /// the collection appear here only after onPropertiesSet has run.
        /// </summary>
        [Bindable(true)]
        public WorkBreakdownItemAnalysisSettings Settings()
        {
            return _settings;
        }

        public CostWorkBreakdownItemAnalysis Settings(WorkBreakdownItemAnalysisSettings settings)
        {
            _settings = settings;
            // Writes the nested collection alongside the field so the persisted properties match
            // what Settings() returns; a null argument stores null under "Settings".
            Properties.Properties("Settings", settings != null ? settings.Properties : null);
            return this;
        }

        [Bindable(false)]
        public WorkBreakdownItemAnalysisSettings ResolvedSettings()
        {
            return _resolvedSettings;
        }

        public CostWorkBreakdownItemAnalysis ResolvedSettings(WorkBreakdownItemAnalysisSettings resolvedSettings)
        {
            // Same two-step write as Settings: the field and the "ResolvedSettings" collection
            // must stay in step, because onPropertiesSet rebuilds the field from that collection.
            _resolvedSettings = resolvedSettings;
            Properties.Properties("ResolvedSettings", resolvedSettings != null ? resolvedSettings.Properties : null);
            return this;
        }

        public void ResolveSettings(IRuntimeContext context)
        {
            // With no configured settings nothing is resolved, and any earlier ResolvedSettings
            // value is left as it was.
            if (Settings() != null)
            {
                // The callback passed to ResolveSettings has an empty body, so no extra step runs
                // for each setting here.
                var resolvedSettings = Settings().ResolveSettings(context, s =>
                {
                });

                // Going through the setter stores the result both in the field and under
                // "ResolvedSettings".
                ResolvedSettings(resolvedSettings);
            }
        }

        [Bindable(true)]
        public CostWorkBreakdownItemAnalysisMode Mode()
        {
            return Properties.EnumOrDefault("Mode", CostWorkBreakdownItemAnalysisMode.Default);
        }

        public CostWorkBreakdownItemAnalysis Mode(CostWorkBreakdownItemAnalysisMode mode)
        {
            Properties.Enum("Mode", mode);
            return this;
        }


        [Bindable(true)]
        [LabelEditor]
        public string RequestedWorkBreakdownItemLabel()
        {
            // When the label is unset this returns a bracketed token from DefaultLabels; culturize
            // later replaces it with the tokenizer's output.
            return Properties.String("RequestedWorkBreakdownItemLabel") ?? DefaultLabels.RequestedWorkBreakdownItemLabel;
        }

        public CostWorkBreakdownItemAnalysis RequestedWorkBreakdownItemLabel(string label)
        {
            Properties.String("RequestedWorkBreakdownItemLabel", label);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string ResolvedWorkBreakdownItemLabel()
        {
            return Properties.String("ResolvedWorkBreakdownItemLabel") ?? DefaultLabels.ResolvedWorkBreakdownItemLabel;
        }

        public CostWorkBreakdownItemAnalysis ResolvedWorkBreakdownItemLabel(string label)
        {
            Properties.String("ResolvedWorkBreakdownItemLabel", label);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string FundingTotalLabel()
        {
            return Properties.String("FundingTotalLabel") ?? DefaultLabels.FundingTotalLabel;
        }

        public CostWorkBreakdownItemAnalysis FundingTotalLabel(string label)
        {
            Properties.String("FundingTotalLabel", label);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string ExpenseTotalLabel()
        {
            return Properties.String("ExpenseTotalLabel") ?? DefaultLabels.ExpenseTotalLabel;
        }

        public CostWorkBreakdownItemAnalysis ExpenseTotalLabel(string label)
        {
            Properties.String("ExpenseTotalLabel", label);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string BalanceTotalLabel()
        {
            return Properties.String("BalanceTotalLabel") ?? DefaultLabels.BalanceTotalLabel;
        }

        public CostWorkBreakdownItemAnalysis BalanceTotalLabel(string label)
        {
            Properties.String("BalanceTotalLabel", label);
            return this;
        }

        #endregion // Public members

        #region Protected members

        /// <summary>
        /// The base class runs first. Each label is then read, with its default token if unset,
        /// passed through the tokenizer and written back. After this, the collection holds
        /// tokenized text even for labels that were never set.
        /// </summary>
        protected override void culturize(Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);
            RequestedWorkBreakdownItemLabel(tokenizer(RequestedWorkBreakdownItemLabel()));
            ResolvedWorkBreakdownItemLabel(tokenizer(ResolvedWorkBreakdownItemLabel()));
            FundingTotalLabel(tokenizer(FundingTotalLabel()));
            ExpenseTotalLabel(tokenizer(ExpenseTotalLabel()));
            BalanceTotalLabel(tokenizer(BalanceTotalLabel()));
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // A missing key leaves the existing field untouched rather than clearing it, so a
            // value set earlier through the setter survives.
            var settingsProperties = Properties.Properties("Settings");
            if (settingsProperties != null)
            {
                _settings = new WorkBreakdownItemAnalysisSettings(settingsProperties);
            }

            var resolvedSettingsProperties = Properties.Properties("ResolvedSettings");
            if (resolvedSettingsProperties != null)
            {
                _resolvedSettings = new WorkBreakdownItemAnalysisSettings(resolvedSettingsProperties);
            }
        }

        #endregion // Protected members

        #region Support types

        /// <summary>
        /// Bracketed tokens used as fallback label text; they are what culturize hands to the
        /// tokenizer when no label has been set.
        /// </summary>
        private static class DefaultLabels
        {
            public const string RequestedWorkBreakdownItemLabel = "[CostWorkBreakdownItemAnalysis_RequestedWorkBreakdownItemLabel]";
            public const string ResolvedWorkBreakdownItemLabel = "[CostWorkBreakdownItemAnalysis_ResolvedWorkBreakdownItemLabel]";
            public const string FundingTotalLabel = "[CostWorkBreakdownItemAnalysis_FundingTotalLabel]";
            public const string ExpenseTotalLabel = "[CostWorkBreakdownItemAnalysis_ExpenseTotalLabel]";
            public const string BalanceTotalLabel = "[CostWorkBreakdownItemAnalysis_BalanceTotalLabel]";
        }

        #endregion // Support types
    }
}
