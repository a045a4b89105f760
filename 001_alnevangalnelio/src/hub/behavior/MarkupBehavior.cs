/*
 * A persist behavior holding the settings for a markup step: an enabled flag, a markup type, a
 * calculation template and several paths. The paths name where items, markups, the summary and the
 * status values are found. Every value lives directly in the property collection with a chaining
 * setter, and both constructors set the persist phase to PrePersist.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.behavior
{
    [Bindable(true)]
    public class MarkupBehavior : PersistBehavior<MarkupBehavior>
    {
        public static class Names
        {
            public const string Markup = "Markup";
            public const string Enabled = "Enabled";
            public const string ItemsPath = "ItemsPath";
            public const string MarkupsPath = "MarkupsPath";
            public const string CalculationTemplate = "CalculationTemplate";
            public const string SummaryPath = "SummaryPath";
            public const string MarkupType = "MarkupType";
            public const string StatusPath = "StatusPath";
            public const string FundingStatusPath = "FundingStatusPath";
            public const string ExpenseStatusPath = "ExpenseStatusPath";
            public const string DataExplicits = "DataExplicits";
        }

        [Bindable(true)]
        public bool Enabled() => Properties.BoolOrDefault(Names.Enabled, false).Value;
        public MarkupBehavior Enabled(bool enabled)
        {
            Properties.Bool(Names.Enabled, enabled);
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string ItemsPath() => Properties.String(Names.ItemsPath);
        public MarkupBehavior ItemsPath(string path)
        {
            Properties.String(Names.ItemsPath, path);
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string MarkupsPath() => Properties.String(Names.MarkupsPath);
        public MarkupBehavior MarkupsPath(string path)
        {
            Properties.String(Names.MarkupsPath, path);
            return this;
        }

        [Bindable(true)]
        public string CalculationTemplate() => Properties.String(Names.CalculationTemplate);
        public MarkupBehavior CalculationTemplate(string template)
        {
            Properties.String(Names.CalculationTemplate, template);
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string SummaryPath() => Properties.String(Names.SummaryPath);
        public MarkupBehavior SummaryPath(string path)
        {
            Properties.String(Names.SummaryPath, path);
            return this;
        }

        [Bindable(true)]
        public MarkupType MarkupType() => Properties.EnumOrDefault(Names.MarkupType, alnevan.galnelio.hub.behavior.MarkupType.Default);
        public MarkupBehavior MarkupType(MarkupType markupType)
        {
            Properties.Enum(Names.MarkupType, markupType);
            return this;
        }
        [Bindable(true)]
        [PathEditor]
        public string StatusPath() => Properties.String(Names.StatusPath);
        public MarkupBehavior StatusPath(string path)
        {
            Properties.String(Names.StatusPath, path);
            return this;
        }
        [Bindable(true)]
        [PathEditor]
        public string FundingStatusPath() => Properties.String(Names.FundingStatusPath);
        public MarkupBehavior FundingStatusPath(string path)
        {
            Properties.String(Names.FundingStatusPath, path);
            return this;
        }
        [Bindable(true)]
        [PathEditor]
        public string ExpenseStatusPath() => Properties.String(Names.ExpenseStatusPath);
        public MarkupBehavior ExpenseStatusPath(string path)
        {
            Properties.String(Names.ExpenseStatusPath, path);
            return this;
        }

        [Bindable(true)]
        public string DataExplicits() => Properties.String(Names.DataExplicits);
        public MarkupBehavior DataExplicits(string paths)
        {
            Properties.String(Names.DataExplicits, paths);
            return this;
        }

        /// <summary>
        /// Both constructors write PrePersist after the base constructor runs, so a behavior
        /// rebuilt from stored properties has its stored phase replaced by PrePersist.
        /// </summary>
        public MarkupBehavior() : base(Names.Markup) { this.PersistPhase(alnevan.galnelio.hub.behavior.PersistPhase.PrePersist); }
        public MarkupBehavior(PropertyCollection properties) : base(properties) { this.PersistPhase(alnevan.galnelio.hub.behavior.PersistPhase.PrePersist); }
    }
}
