/*
 * Stores a project's cost configuration as named values in a property collection. Each value has a
 * getter and a setter method pair, and each setter returns the instance so calls can be chained.
 * Three cost unit lists live in private collections. These are created lazily on the first add, or
 * rebuilt in onPropertiesSet from nested collections stored under the same keys. ExpandSettings
 * turns one configuration into a flat list of text and boolean app settings: the leaf-node flags
 * become work breakdown item types, the guard type selects an analysis type, and each unit list
 * becomes a comma-separated string of included unit names.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security.Policy;
using alnevan.galnelio.app.setting;
using alnevan.galnelio.collection;
using alnevan.galnelio.cost.workbreakdown;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.property;

#endregion

namespace alnevan.galnelio.cost.feature.configuration
{
    /**
        Holds the cost project configuration settings for a given configuration.
     */

    public class CostProjectConfigurationSettings : AppSetting<CostProjectConfigurationSettings>,
                                                    IExpandableAppSetting,
                                                    IExpandableAppSetting<CostProjectConfigurationSettings>
    {
        /// <summary>
        /// Starts a fresh setting named by Names.CostProjectConfigurationSettings. The other
        /// constructor wraps an existing property collection instead.
        /// </summary>
        public CostProjectConfigurationSettings() : base(Names.CostProjectConfigurationSettings)
        {
        }

        public CostProjectConfigurationSettings(PropertyCollection properties)
            : base(properties)
        {
        }


        public string Name()
        {
            return Properties.String("Name");
        }

        public CostProjectConfigurationSettings Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        /// <summary>
        /// Nullable: returns null rather than false when "Default" was never stored, so callers can
        /// tell "unset" apart from "false".
        /// </summary>
        public bool? Default()
        {
            return Properties.BoolOrDefault("Default", default(bool?));
        }

        public CostProjectConfigurationSettings Default(bool? @default)
        {
            Properties.Bool("Default", @default);
            return this;
        }

        /// <summary>
        /// Defaults to false when unset. ExpandSettings maps this flag to the funding work
        /// breakdown item type.
        /// </summary>
        [Bindable(true)]
        public bool BudgetOnlyAtLeafNodes()
        {
            return Properties.BoolOrDefault("BudgetOnlyAtLeafNodes", false).Value;
        }

        public CostProjectConfigurationSettings BudgetOnlyAtLeafNodes(bool budgetOnlyAtLeafNodes)
        {
            Properties.Bool("BudgetOnlyAtLeafNodes", budgetOnlyAtLeafNodes);
            return this;
        }

        /// <summary>
        /// Defaults to false when unset. ExpandSettings maps this flag to the expense work
        /// breakdown item type.
        /// </summary>
        [Bindable(true)]
        public bool ExpensesOnlyAtLeafNodes()
        {
            return Properties.BoolOrDefault("ExpensesOnlyAtLeafNodes", false).Value;
        }

        public CostProjectConfigurationSettings ExpensesOnlyAtLeafNodes(bool expensesOnlyAtLeafNodes)
        {
            Properties.Bool("ExpensesOnlyAtLeafNodes", expensesOnlyAtLeafNodes);
            return this;
        }

        /// <summary>
        /// Defaults to false. It is expanded as a boolean under
        /// WorkBreakdownExpenseShowOnlyBudgetedCodes, and the setter writes the same key even
        /// though its parameter is named differently.
        /// </summary>
        [Bindable(true)]
        public bool ExpensesOnlyShowBudgetedActivityCodes()
        {
            return Properties.BoolOrDefault("ExpensesOnlyShowBudgetedActivityCodes", false).Value;
        }

        public CostProjectConfigurationSettings ExpensesOnlyShowBudgetedActivityCodes(bool budgetedCodesOnly)
        {
            Properties.Bool("ExpensesOnlyShowBudgetedActivityCodes", budgetedCodesOnly);
            return this;
        }

        /// <summary>
        /// Unlike the other flags, this one defaults to true, so guards are on unless explicitly
        /// turned off. This flag and GuardType are stored under ExpandedSettingNames keys, so the
        /// storage key and the expanded setting name are the same string.
        /// </summary>
        [Bindable(true)]
        public bool CostGuardsEnabled()
        {
            return Properties.BoolOrDefault(ExpandedSettingNames.CostGuardsEnabled, true).Value;
        }

        public CostProjectConfigurationSettings CostGuardsEnabled(bool enabled)
        {
            Properties.Bool(ExpandedSettingNames.CostGuardsEnabled, enabled);
            return this;
        }

        /// <summary>
        /// Defaults to StandardCostGuard when unset. ExpandSettings also switches on this value to
        /// choose the analysis type.
        /// </summary>
        [Bindable(true)]
        public CostGuardType GuardType()
        {
            return Properties.EnumOrDefault<CostGuardType>(ExpandedSettingNames.GuardType, CostGuardType.StandardCostGuard);
        }

        public CostProjectConfigurationSettings GuardType(CostGuardType guardType)
        {
            Properties.Enum(ExpandedSettingNames.GuardType, guardType);
            return this;
        }

        /// <summary>
        /// Returns OrderedHelper's empty list when nothing was added or loaded, so callers can
        /// enumerate without checking for null.
        /// </summary>
        public IOrdered<CostProjectCostUnitSetting> ExpenseBudgetedCostUnits()
        {
            return _expenseBudgetedCostUnits ?? OrderedHelper<CostProjectCostUnitSetting>.Empty;
        }

        /// <summary>
        /// Creates the backing collection on the first add, under the key
        /// "ExpenseBudgetedCostUnits". onPropertiesSet reads that same key back, so renaming one
        /// without the other would drop the list on reload.
        /// </summary>
        public CostProjectConfigurationSettings ExpenseBudgetedCostUnits(CostProjectCostUnitSetting costUnit)
        {
            if (null == _expenseBudgetedCostUnits)
            {
                _expenseBudgetedCostUnits = new CostProjectCostUnitSettingCollection(Properties.New("ExpenseBudgetedCostUnits"));
            }
            _expenseBudgetedCostUnits.Add(costUnit);
            return this;
        }

        /// <summary>
        /// Uses the same lazy pattern as the budgeted list, with the key "FundingCostUnits". Note
        /// that the adder below is named in the singular while this getter is plural.
        /// </summary>
        public IOrdered<CostProjectCostUnitSetting> FundingCostUnits()
        {
            return _fundingCostUnits ?? OrderedHelper<CostProjectCostUnitSetting>.Empty;
        }

        public CostProjectConfigurationSettings FundingCostUnit(CostProjectCostUnitSetting costUnit)
        {
            if (null == _fundingCostUnits)
            {
                _fundingCostUnits = new CostProjectCostUnitSettingCollection(Properties.New("FundingCostUnits"));
            }
            _fundingCostUnits.Add(costUnit);
            return this;
        }

        /// <summary>
        /// Uses the same lazy pattern, with the key "ExpenseCostUnits" shared with onPropertiesSet.
        /// </summary>
        public IOrdered<CostProjectCostUnitSetting> ExpenseCostUnits()
        {
            return _expenseCostUnits ?? OrderedHelper<CostProjectCostUnitSetting>.Empty;
        }

        public CostProjectConfigurationSettings ExpenseCostUnit(CostProjectCostUnitSetting costUnit)
        {
            if (null == _expenseCostUnits)
            {
                _expenseCostUnits = new CostProjectCostUnitSettingCollection(Properties.New("ExpenseCostUnits"));
            }
            _expenseCostUnits.Add(costUnit);
            return this;
        }

        /// <summary>
        /// Calls base first, then rebuilds each cost unit collection from the nested collection
        /// stored under its key. If a key is absent, that field is left as it was, so a list that
        /// was never set still reads as empty through its getter.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var fundingUnits = Properties.Properties("FundingCostUnits");
            if (null != fundingUnits)
            {
                _fundingCostUnits = new CostProjectCostUnitSettingCollection(fundingUnits);
            }

            var expenseUnits = Properties.Properties("ExpenseCostUnits");
            if (null != expenseUnits)
            {
                _expenseCostUnits = new CostProjectCostUnitSettingCollection(expenseUnits);
            }

            var expenseBudgetedUnits = Properties.Properties("ExpenseBudgetedCostUnits");
            if (null != expenseBudgetedUnits)
            {
                _expenseBudgetedCostUnits = new CostProjectCostUnitSettingCollection(expenseBudgetedUnits);
            }

        }

        /// <summary>
        /// Wraps the given setting's Properties in a new instance. None of this instance's own
        /// values are used.
        /// </summary>
        public CostProjectConfigurationSettings Hydrate(CostProjectConfigurationSettings properties)
        {
            return new CostProjectConfigurationSettings(properties.Properties);
        }
        /// <summary>
        /// The explicit interface form takes a raw property collection instead of a typed setting.
        /// </summary>
        AppSetting IExpandableAppSetting.Hydrate(PropertyCollection properties)
        {
            return new CostProjectConfigurationSettings(properties);
        }

        /// <summary>
        /// These are the names of the settings that ExpandSettings produces. CostGuardsEnabled and
        /// GuardType also serve as storage keys.
        /// </summary>
        public static class ExpandedSettingNames
        {
            public const string WorkBreakdownExpenseShowOnlyBudgetedCodes = "WorkBreakdownExpenseShowOnlyBudgetedCodes";
            public const string WorkBreakdownExpenseItemType = "WorkBreakdownExpenseItemType";
            public const string WorkBreakdownFundingItemType = "WorkBreakdownFundingItemType";
            public const string CostGuardsEnabled = "CostGuardsEnabled";
            public const string GuardType = "GuardType";
            public const string WorkBreakdownAnalysisType = "WorkBreakdownAnalysisType";
            public const string WorkBreakdownFundingCostUnitNames = "WorkBreakdownFundingCostUnitNames";
            public const string WorkBreakdownExpenseCostUnitNames = "WorkBreakdownExpenseCostUnitNames";
            public const string WorkBreakdownExpenseBudgetedCostUnitNames = "WorkBreakdownExpenseBudgetedCostUnitNames";



        }

        public static class Names
        {
            /// <summary>
            /// This is the name the parameterless constructor passes to the base class.
            /// </summary>
            public const string CostProjectConfigurationSettings = "CostProjectConfigurationSettings";
            public const string AppName = "_alnevan_CostProjectConfiguration";
            public const string SettingName = "_alnevan_CostProjectConfigurationSettings";

        }

        /// <summary>
        /// Untyped entry point: a setting of any other type, or null, returns
        /// AppSettingInfoCollection.Empty instead of throwing.
        /// </summary>
        public AppSettingInfoCollection ExpandSettings(AppSetting setting)
        {
            var typedSetting = setting as CostProjectConfigurationSettings;
            if (null != typedSetting)
            {
                return ExpandSettings(typedSetting);
            }
            return AppSettingInfoCollection.Empty;
        }

        /// <summary>
        /// Reads from the argument, not from this instance. It adds nine entries in a fixed order:
        /// two item types, two booleans, the guard type text, the derived analysis type, and then
        /// three CSV unit lists.
        /// </summary>
        public AppSettingInfoCollection ExpandSettings(CostProjectConfigurationSettings setting)
        {
            var settings = new AppSettingInfoCollection();
            settings.Add(createWorkBreakdownItemTypeSetting(ExpandedSettingNames.WorkBreakdownFundingItemType, setting.BudgetOnlyAtLeafNodes()));
            settings.Add(createWorkBreakdownItemTypeSetting(ExpandedSettingNames.WorkBreakdownExpenseItemType, setting.ExpensesOnlyAtLeafNodes()));
            settings.Add(createBooleanAppSetting(ExpandedSettingNames.WorkBreakdownExpenseShowOnlyBudgetedCodes, setting.ExpensesOnlyShowBudgetedActivityCodes()));
            settings.Add(createBooleanAppSetting(ExpandedSettingNames.CostGuardsEnabled, setting.CostGuardsEnabled()));
            settings.Add(createTextAppSetting(ExpandedSettingNames.GuardType, setting.GuardType().ToString()));
            // Any guard type other than the two handled cases keeps
            // WorkBreakdownAnalysisType.Default. For example, HierarchicalCostGuard gives
            // "NearestFundingAncestor", while StandardCostGuard (also the unset default) gives
            // "ExpenseFundingMatch".
            var workBreakdownAnalysisType=  WorkBreakdownAnalysisType.Default;
            switch (setting.GuardType())
            {
                case CostGuardType.StandardCostGuard:
                    workBreakdownAnalysisType = WorkBreakdownAnalysisType.ExpenseFundingMatch;
                    break;
                case CostGuardType.HierarchicalCostGuard:
                    workBreakdownAnalysisType = WorkBreakdownAnalysisType.NearestFundingAncestor;
                    break;
            }
            settings.Add(createTextAppSetting(ExpandedSettingNames.WorkBreakdownAnalysisType, workBreakdownAnalysisType.ToString()));
            // Each list becomes one text setting. A list that is empty or was never created gives
            // an empty string.
            settings.Add(createCsvTextAppSetting(ExpandedSettingNames.WorkBreakdownExpenseCostUnitNames, setting.ExpenseCostUnits() ));
            settings.Add(createCsvTextAppSetting( ExpandedSettingNames.WorkBreakdownFundingCostUnitNames, setting.FundingCostUnits()));
            settings.Add(createCsvTextAppSetting( ExpandedSettingNames.WorkBreakdownExpenseBudgetedCostUnitNames, setting.ExpenseBudgetedCostUnits()));
            
            

            return settings;

        }

        /// <summary>
        /// Stores the item type's name as text. For example, true produces "Activity" and false
        /// produces "Any".
        /// </summary>
        private AppSettingInfo createWorkBreakdownItemTypeSetting(string name, bool value)
        {
            var settingInfo = new AppSettingInfo();
            var setting = new TextAppSetting().Name(name);
            var workBdItemType = booleanToWorkBreakdownItemType(value);

            settingInfo.Setting(setting);
            settingInfo.Value(workBdItemType.ToString());
            return settingInfo;
        }

        /// <summary>
        /// True, meaning leaf nodes only, maps to Activity. False allows Any item type.
        /// </summary>
        private WorkBreakdownItemType booleanToWorkBreakdownItemType(bool leafNodesOnlyValue)
        {
            return leafNodesOnlyValue ? WorkBreakdownItemType.Activity : WorkBreakdownItemType.Any;

        }

        /// <summary>
        /// The value passes through bool.ToString, so it reads "True" or "False".
        /// </summary>
        private AppSettingInfo createBooleanAppSetting(string name, bool value)
        {
            var settingInfo = new AppSettingInfo();
            var setting = new BooleanAppSetting().Name(name);
            settingInfo.Setting(setting);
            settingInfo.Value(value.ToString());
            return settingInfo;

        }
        private AppSettingInfo createTextAppSetting(string name, string value)
        {
            var settingInfo = new AppSettingInfo();
            var setting = new TextAppSetting().Name(name);
            settingInfo.Setting(setting);
            settingInfo.Value(value);
            return settingInfo;

        }

        /// <summary>
        /// Only units whose Included flag is true contribute. Their CostUnitName values are joined
        /// in list order with commas and no spaces. For example, A (included), B (excluded) and C
        /// (included) give "A,C".
        /// </summary>
        private AppSettingInfo createCsvTextAppSetting(string name, IEnumerable<CostProjectCostUnitSetting> costUnitSettings)

        {
            var settingInfo = new AppSettingInfo();
            var textSetting = new TextAppSetting().Name(name);
            var units = costUnitSettings.Where(c => c.Included()).Select(u => u.CostUnitName());
            var csvUnitNames = String.Join(",", units);
            settingInfo.Setting(textSetting);
            settingInfo.Value(csvUnitNames);
            return settingInfo;

        }

        
        /// <summary>
        /// Each field stays null until its first add, or until onPropertiesSet finds stored data.
        /// The getters substitute an empty list for null.
        /// </summary>
        private CostProjectCostUnitSettingCollection _expenseBudgetedCostUnits;
        private CostProjectCostUnitSettingCollection _fundingCostUnits;
        private CostProjectCostUnitSettingCollection _expenseCostUnits;

    }

    /// <summary>
    /// Represents one entry in a cost unit list, with its values stored as strings and a flag in
    /// its property collection. Included decides whether ExpandSettings lists the entry's
    /// CostUnitName.
    /// </summary>
    public class CostProjectCostUnitSetting : Propertied
    {
        private static class Names
        {
            public const string CostUnitSetting = "CostUnitSetting";
        }
        public CostProjectCostUnitSetting() : base(Names.CostUnitSetting)
        {
            
        }

        public CostProjectCostUnitSetting(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Defaults to false, so a unit added without calling Included(true) is left out of the
        /// expanded CSV.
        /// </summary>
        [Bindable(true)]
        public bool Included()
        {
            return Properties.BoolOrDefault("Included",false).Value;
        }

        public CostProjectCostUnitSetting Included(bool included)
        {
            Properties.Bool("Included",included);
            return this;
        }

        [Bindable(true)]
        public string CostUnitLabel()
        {
            return Properties.String("CostUnitLabel");
        }

        public CostProjectCostUnitSetting CostUnitLabel(string costUnitLabel)
        {
            Properties.String("CostUnitLabel",costUnitLabel);
            return this;
        }

        [Bindable(true)]
        public string AppName()
        {
            return Properties.String("AppName");
        }

        public CostProjectCostUnitSetting AppName(string appName)
        {
            Properties.String("AppName", appName);
            return this;
        }
       
        public string AppLabel()
        {
            return Properties.String("AppLabel");
        }

        public CostProjectCostUnitSetting AppLabel(string appLabel)
        {
            Properties.String("AppLabel", appLabel);
            return this;
        }

        [Bindable(true)]
        public string EntityDefName()
        {
            return Properties.String("EntityDefName");
        }

        public CostProjectCostUnitSetting EntityDefName(string entityDefName)
        {
            Properties.String("EntityDefName", entityDefName);
            return this;
        }

        [Bindable(true)]
        public string CostUnitName()
        {
            return Properties.String("CostUnitName");
        }

        public CostProjectCostUnitSetting CostUnitName(string costUnitName)
        {
            Properties.String("CostUnitName", costUnitName);
            return this;
        }


        /// <summary>
        /// This is the item factory that both collection constructors below pass to their base.
        /// </summary>
        public static CostProjectCostUnitSetting Create(PropertyCollection properties)
        {
            return new CostProjectCostUnitSetting(properties);
        }

    }
    public class CostProjectCostUnitSettingCollection : PropertiedCollection<CostProjectCostUnitSetting>
    {
        public CostProjectCostUnitSettingCollection(string collectionName) : base(collectionName, CostProjectCostUnitSetting.Create)
        {

        }

        public CostProjectCostUnitSettingCollection(PropertyCollection properties) : base(properties, CostProjectCostUnitSetting.Create)
        {

        }

    }
}
