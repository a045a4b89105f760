/*
 * Holds the settings of a contract calculation processor as entries in its property collection.
 * Each getter reads its stored entry and, when there is none, falls back to a _default field that
 * a subclass fills in SetDefaults. Both constructors call SetDefaults after the base constructor
 * has run, so a subclass can read stored values such as CalculationType while it picks defaults.
 * Setters write into Properties and return the object cast to T, so chained calls keep the
 * concrete subclass type. The previously approved changes sort is the one setting held in a field;
 * onPropertiesSet rebuilds that field from its stored sub-collection.
 */
using System.Collections.Generic;
using alnevan.galnelio.hub.query.sort;
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.query.processor
{
    /// <summary>
    /// T must be the deriving class itself, as in ExpenseContractCalculationsProcessor :
    /// ContractCalculationsProcessor&lt;ExpenseContractCalculationsProcessor&gt;; if a class passes
    /// any other type, the (T)this casts in the setters throw InvalidCastException.
    /// </summary>
    public abstract class ContractCalculationsProcessor<T> : ContractCalculationsProcessor
    where T : ContractCalculationsProcessor<T>
    {
        protected ContractCalculationType _defaultCalculationType;

        /// <summary>
        /// Fallback values for the string getters below. They start null and are filled by a
        /// subclass's SetDefaults, so a getter returns null only when there is neither a stored
        /// entry nor an assigned default.
        /// </summary>
        protected string _defaultContractEntityDef;

        protected string _defaultChangeOrderEntityDef;

        protected string _defaultChangeOrderEntityDefContractAttributePath;

        protected string _defaultChangeRequestEntityDef;

        protected string _defaultChangeRequestEntityDefContractAttributePath;

        protected string _defaultCurrentCostUnitName;

        protected string _defaultItemsTotalAttributePaths;

        protected string _defaultContractItemsTotalAttributePaths;

        protected string _defaultContractOriginalAmountAttributePaths;

        protected string _defaultContractOriginalCostUnitNames;

        protected string _defaultChangeOrderCostUnitNames;

        protected string _defaultContractItemsTotalAttributeNames;

        protected string _defaultOriginalContractAmountAttributeNames;

        protected string _defaultCurrentContractAmountAttributeNames;

        protected string _defaultApprovedChangesAmountAttributeNames;

        protected string _defaultGrossContractTotalAmountAttributeNames;

        protected string _defaultPreviouslyApprovedChangesAttributeNames;

        protected string _defaultPreviouslyApprovedChangesExcludeStatusNames;

        protected Sort _defaultPreviouslyApprovedChangesSort;

        protected string _defaultPreviousContractAmountAttributeNames;

        protected string _defaultNewContractAmountAttributeNames;

        protected string _defaultPreviouslyExecutedChangesAmountAttributeNames;

        protected string _defaultPreviouslyExecutedContractAmountAttributeNames;

        protected string _defaultNewExecutedContractAmountAttributeNames;

        protected string _defaultExecutedChangesAmountAttributeNames;

        protected string _defaultExecutedChangesContractAmountAttributeNames;

        protected string _defaultItemsSubTotalAmountAttributeNames;

        protected string _defaultMarkupsSubTotalAmountAttributeNames;

        protected string _defaultMarkupDiscriminatorAttributeName;

        protected string _defaultMarkupDiscriminatorAttributeValue;

        /// <summary>
        /// Field initializers run before any constructor body, so these three flags start as true,
        /// false and true. They keep those values in any subclass whose SetDefaults does not assign
        /// them.
        /// </summary>
        protected bool _defaultCalculateGrossTotal = true;

        protected bool _defaultCalculatePreviouslyApprovedChanges;

        protected bool _defaultCalculateExecutedChanges = true;

        /// <summary>
        /// Cache filled by onPropertiesSet. PreviouslyApprovedChangesSort() returns this field
        /// instead of reading Properties, and the field stays null until a stored sort
        /// sub-collection is found.
        /// </summary>
        private Sort _previouslyApprovedChangesSort;

        /// <summary>
        /// Keys under which each setting lives in the property collection. A getter and its setter
        /// share one key, so changing a constant's value changes where existing stored
        /// configurations are read from.
        /// </summary>
        protected static class Names
        {
            public const string CalculationType = "CalculationType";
            public const string ContractEntityDef = "ContractEntityDef";
            public const string ChangeOrderEntityDef = "ChangeOrderEntityDef";
            public const string ChangeOrderEntityDefContractAttributePath = "ChangeOrderEntityDefContractAttributePath";
            public const string ChangeRequestEntityDef = "ChangeRequestEntityDef";
            public const string ChangeRequestEntityDefContractAttributePath = "ChangeRequestEntityDefContractAttributePath";
            public const string CurrentCostUnitName = "CurrentCostUnitName";
            public const string ItemsTotalAttributePaths = "ItemsTotalAttributePaths";
            public const string ContractItemsTotalAttributePaths = "ContractItemsTotalAttributePaths";
            public const string ContractOriginalAmountAttributePaths = "ContractOriginalAmountAttributePaths";
            public const string ContractOriginalCostUnitNames = "ContractOriginalCostUnitNames";
            public const string ChangeOrderCostUnitNames = "ChangeOrderCostUnitNames";
            public const string CalculateGrossTotal = "CalculateGrossTotal";
            public const string CalculatePreviouslyApprovedChanges = "CalculatePreviouslyApprovedChanges";
            public const string CalculateExecutedChanges = "CalculateExecutedChanges";
            public const string ContractItemsTotalAttributeNames = "ContractItemsTotalAttributeNames";
            public const string OriginalContractAmountAttributeNames = "OriginalContractAmountAttributeNames";
            public const string CurrentContractAmountAttributeNames = "CurrentContractAmountAttributeNames";
            public const string ApprovedChangesAmountAttributeNames = "ApprovedChangesAmountAttributeNames";
            public const string GrossContractTotalAmountAttributeNames = "GrossContractTotalAmountAttributeNames";
            public const string PreviouslyApprovedChangesAttributeNames = "PreviouslyApprovedChangesAttributeNames";
            public const string PreviouslyApprovedChangesExcludeStatusNames = "PreviouslyApprovedChangesExcludeStatusNames";
            public const string PreviouslyApprovedChangesSort = "PreviouslyApprovedChangesSort";
            public const string PreviousContractAmountAttributeNames = "PreviousContractAmountAttributeNames";
            public const string NewContractAmountAttributeNames = "NewContractAmountAttributeNames";
            public const string PreviouslyExecutedChangesAmountAttributeNames = "PreviouslyExecutedChangesAmountAttributeNames";
            public const string PreviouslyExecutedContractAmountAttributeNames = "PreviouslyExecutedContractAmountAttributeNames";
            public const string NewExecutedContractAmountAttributeNames = "NewExecutedContractAmountAttributeNames";
            public const string ExecutedChangesAmountAttributeNames = "ExecutedChangesAmountAttributeNames";
            public const string ExecutedChangesContractAmountAttributeNames = "ExecutedChangesContractAmountAttributeNames";
            public const string ItemsSubTotalAmountAttributeNames = "ItemsSubTotalAmountAttributeNames";
            public const string MarkupsSubTotalAmountAttributeNames = "MarkupsSubTotalAmountAttributeNames";
            public const string MarkupDiscriminatorAttributeName = "MarkupDiscriminatorAttributeName";
            public const string MarkupDiscriminatorAttributeValue = "MarkupDiscriminatorAttributeValue";
        }

        /// <summary>
        /// Empty hook called from both constructors; overriding classes assign the _default fields
        /// here. Because it runs only during construction, the defaults reflect the values stored
        /// at that moment and are not recomputed when a setter changes those values later.
        /// </summary>
        protected virtual void SetDefaults()
        {
        }

        public override ContractCalculationType CalculationType()
        {
            // Falls back to ContractCalculationType.Contract when no value is stored.
            return Properties.EnumOrDefault(Names.CalculationType, ContractCalculationType.Contract);
        }

        /// <summary>
        /// Only stores the enum; defaults already chosen in SetDefaults stay as they are. With the
        /// shown subclasses, an object built with the name-only constructor keeps the Contract
        /// defaults even after CalculationType(ContractCalculationType.ChangeOrder) is called.
        /// </summary>
        public T CalculationType(ContractCalculationType calculationType)
        {
            Properties.Enum(Names.CalculationType, calculationType);
            // This cast is what lets calls chain on the subclass, e.g. new
            // ExpenseContractCalculationsProcessor().CalculationType(...).ContractEntityDef(...),
            // without losing the subclass type.
            return (T)this;
        }

        public override string ContractEntityDef()
        {
            // Example: on ExpenseContractCalculationsProcessor with nothing stored, this yields
            // "alnevan_Contract.Contract"; after ContractEntityDef("X") it yields "X", because a
            // stored entry always wins over the default.
            return Properties.String(Names.ContractEntityDef) ?? _defaultContractEntityDef;
        }

        public T ContractEntityDef(string entityDefName)
        {
            Properties.String(Names.ContractEntityDef, entityDefName);
            return (T)this;
        }

        public override string ChangeOrderEntityDef()
        {
            return Properties.String(Names.ChangeOrderEntityDef) ?? _defaultChangeOrderEntityDef;
        }

        public T ChangeOrderEntityDef(string entityDefName)
        {
            Properties.String(Names.ChangeOrderEntityDef, entityDefName);
            return (T)this;
        }

        public override string ChangeOrderEntityDefContractAttributePath()
        {
            // The two shown subclasses give this and ChangeRequestEntityDefContractAttributePath
            // the same default: "Contract" for the expense processor and "ClientContract" for the
            // funding one.
            return Properties.String(Names.ChangeOrderEntityDefContractAttributePath) ?? _defaultChangeOrderEntityDefContractAttributePath;
        }

        public T ChangeOrderEntityDefContractAttributePath(string path)
        {
            Properties.String(Names.ChangeOrderEntityDefContractAttributePath, path);
            return (T)this;
        }

        public override string ChangeRequestEntityDef()
        {
            return Properties.String(Names.ChangeRequestEntityDef) ?? _defaultChangeRequestEntityDef;
        }

        public T ChangeRequestEntityDef(string entityDefName)
        {
            Properties.String(Names.ChangeRequestEntityDef, entityDefName);
            return (T)this;
        }

        public override string ChangeRequestEntityDefContractAttributePath()
        {
            return Properties.String(Names.ChangeRequestEntityDefContractAttributePath) ?? _defaultChangeRequestEntityDefContractAttributePath;
        }

        public T ChangeRequestEntityDefContractAttributePath(string path)
        {
            Properties.String(Names.ChangeRequestEntityDefContractAttributePath, path);
            return (T)this;
        }

        public override string CurrentCostUnitName()
        {
            // The expense processor defaults this to "CostCurrent" and the funding processor to
            // "BudgetCurrent".
            return Properties.String(Names.CurrentCostUnitName) ?? _defaultCurrentCostUnitName;
        }

        public T CurrentCostUnitName(string costUnitName)
        {
            Properties.String(Names.CurrentCostUnitName, costUnitName);
            return (T)this;
        }

        public override string ItemsTotalAttributePaths()
        {
            // Both shown subclasses give this and ContractItemsTotalAttributePaths the same
            // default, so the two settings differ only when one of them is stored explicitly.
            return Properties.String(Names.ItemsTotalAttributePaths) ?? _defaultItemsTotalAttributePaths;
        }

        public T ItemsTotalAttributePaths(string path)
        {
            Properties.String(Names.ItemsTotalAttributePaths, path);
            return (T)this;
        }

        public override string ContractItemsTotalAttributePaths()
        {
            return Properties.String(Names.ContractItemsTotalAttributePaths) ?? _defaultContractItemsTotalAttributePaths;
        }

        public T ContractItemsTotalAttributePaths(string attributePaths)
        {
            Properties.String(Names.ContractItemsTotalAttributePaths, attributePaths);
            return (T)this;
        }

        public override string ContractOriginalAmountAttributePaths()
        {
            // The default differs per subclass: "CostOriginalTotalValue" for the expense processor
            // and "BudgetContractApprovedTotalValue" for the funding one.
            return Properties.String(Names.ContractOriginalAmountAttributePaths) ?? _defaultContractOriginalAmountAttributePaths;
        }

        public T ContractOriginalAmountAttributePaths(string attributePaths)
        {
            Properties.String(Names.ContractOriginalAmountAttributePaths, attributePaths);
            return (T)this;
        }

        public override string ContractOriginalCostUnitNames()
        {
            // The expense processor defaults these cost unit names to "CostOriginal" and
            // "CostApprovedChanges", and the funding processor to "BudgetContractApproved" and
            // "BudgetApprovedChanges".
            return Properties.String(Names.ContractOriginalCostUnitNames) ?? _defaultContractOriginalCostUnitNames;
        }

        public T ContractOriginalCostUnitNames(string costUnitNames)
        {
            Properties.String(Names.ContractOriginalCostUnitNames, costUnitNames);
            return (T)this;
        }

        public override string ChangeOrderCostUnitNames()
        {
            return Properties.String(Names.ChangeOrderCostUnitNames) ?? _defaultChangeOrderCostUnitNames;
        }

        public T ChangeOrderCostUnitNames(string costUnitNames)
        {
            Properties.String(Names.ChangeOrderCostUnitNames, costUnitNames);
            return (T)this;
        }

        public override string ContractItemsTotalAttributeNames()
        {
            // Both shown subclasses assign this setting, as well as the OriginalContract-,
            // CurrentContract-, ApprovedChanges-, GrossContractTotal-, ExecutedChanges- and
            // ExecutedChangesContract-AmountAttributeNames settings, identical defaults; only the
            // Paths and CostUnitNames settings differ between the two.
            return Properties.String(Names.ContractItemsTotalAttributeNames) ?? _defaultContractItemsTotalAttributeNames;
        }

        public T ContractItemsTotalAttributeNames(string attributeNames)
        {
            Properties.String(Names.ContractItemsTotalAttributeNames, attributeNames);
            return (T)this;
        }

        public override string OriginalContractAmountAttributeNames()
        {
            return Properties.String(Names.OriginalContractAmountAttributeNames) ?? _defaultOriginalContractAmountAttributeNames;
        }

        public T OriginalContractAmountAttributeNames(string attributeNames)
        {
            Properties.String(Names.OriginalContractAmountAttributeNames, attributeNames);
            return (T)this;
        }

        public override string CurrentContractAmountAttributeNames()
        {
            return Properties.String(Names.CurrentContractAmountAttributeNames) ?? _defaultCurrentContractAmountAttributeNames;
        }

        public T CurrentContractAmountAttributeNames(string attributeNames)
        {
            Properties.String(Names.CurrentContractAmountAttributeNames, attributeNames);
            return (T)this;
        }

        public override string ApprovedChangesAmountAttributeNames()
        {
            return Properties.String(Names.ApprovedChangesAmountAttributeNames) ?? _defaultApprovedChangesAmountAttributeNames;
        }

        public T ApprovedChangesAmountAttributeNames(string attributeNames)
        {
            Properties.String(Names.ApprovedChangesAmountAttributeNames, attributeNames);
            return (T)this;
        }

        public override string GrossContractTotalAmountAttributeNames()
        {
            return Properties.String(Names.GrossContractTotalAmountAttributeNames) ?? _defaultGrossContractTotalAmountAttributeNames;
        }

        public T GrossContractTotalAmountAttributeNames(string attributeNames)
        {
            Properties.String(Names.GrossContractTotalAmountAttributeNames, attributeNames);
            return (T)this;
        }

        public override string PreviouslyApprovedChangesAttributeNames()
        {
            // Neither shown subclass assigns this default, so for them this returns only a stored
            // value. The same holds for the exclude status names and for the
            // PreviousContractAmount-, NewContractAmount-, PreviouslyExecuted-,
            // NewExecutedContractAmount-, ItemsSubTotal-, MarkupsSubTotal- and MarkupDiscriminator
            // settings.
            return Properties.String(Names.PreviouslyApprovedChangesAttributeNames) ?? _defaultPreviouslyApprovedChangesAttributeNames;
        }

        public T PreviouslyApprovedChangesAttributeNames(string attributeNames)
        {
            Properties.String(Names.PreviouslyApprovedChangesAttributeNames, attributeNames);
            return (T)this;
        }

        public override string PreviouslyApprovedChangesExcludeStatusNames()
        {
            return Properties.String(Names.PreviouslyApprovedChangesExcludeStatusNames) ?? _defaultPreviouslyApprovedChangesExcludeStatusNames;
        }

        /// <summary>
        /// Writes the PreviouslyApprovedChangesExcludeStatusNames key, so the value is what
        /// PreviouslyApprovedChangesExcludeStatusNames() reads back, despite the shorter method
        /// name.
        /// </summary>
        public T PreviouslyApprovedChangesStatusNames(string statusNames)
        {
            Properties.String(Names.PreviouslyApprovedChangesExcludeStatusNames, statusNames);
            return (T)this;
        }

        public override Sort PreviouslyApprovedChangesSort()
        {
            // Returns the cached Sort and applies no default. It is null until onPropertiesSet has
            // found a stored sort sub-collection.
            return _previouslyApprovedChangesSort;
        }

        public T PreviouslyApprovedChangesSort(Sort sort)
        {
            // Stores the sort's own property collection as a nested entry under the
            // PreviouslyApprovedChangesSort key. A null sort throws NullReferenceException when
            // sort.Properties is read.
            Properties.Properties(Names.PreviouslyApprovedChangesSort, sort.Properties);
            return (T)this;
        }

        public override string PreviousContractAmountAttributeNames()
        {
            return Properties.String(Names.PreviousContractAmountAttributeNames) ?? _defaultPreviousContractAmountAttributeNames;
        }

        public T PreviousContractAmountAttributeNames(string attributeNames)
        {
            Properties.String(Names.PreviousContractAmountAttributeNames, attributeNames);
            return (T)this;
        }

        public override string NewContractAmountAttributeNames()
        {
            return Properties.String(Names.NewContractAmountAttributeNames) ?? _defaultNewContractAmountAttributeNames;
        }

        public T NewContractAmountAttributeNames(string attributeNames)
        {
            Properties.String(Names.NewContractAmountAttributeNames, attributeNames);
            return (T)this;
        }

        public override string PreviouslyExecutedChangesAmountAttributeNames()
        {
            return Properties.String(Names.PreviouslyExecutedChangesAmountAttributeNames) ?? _defaultPreviouslyExecutedChangesAmountAttributeNames;
        }

        public T PreviouslyExecutedChangesAmountAttributeNames(string attributeNames)
        {
            Properties.String(Names.PreviouslyExecutedChangesAmountAttributeNames, attributeNames);
            return (T)this;
        }

        public override string PreviouslyExecutedContractAmountAttributeNames()
        {
            return Properties.String(Names.PreviouslyExecutedContractAmountAttributeNames) ?? _defaultPreviouslyExecutedContractAmountAttributeNames;
        }

        public T PreviouslyExecutedContractAmountAttributeNames(string attributeNames)
        {
            Properties.String(Names.PreviouslyExecutedContractAmountAttributeNames, attributeNames);
            return (T)this;
        }

        public override string NewExecutedContractAmountAttributeNames()
        {
            return Properties.String(Names.NewExecutedContractAmountAttributeNames) ?? _defaultNewExecutedContractAmountAttributeNames;
        }

        public T NewExecutedContractAmountAttributeNames(string attributeNames)
        {
            Properties.String(Names.NewExecutedContractAmountAttributeNames, attributeNames);
            return (T)this;
        }

        public override string ExecutedChangesAmountAttributeNames()
        {
            return Properties.String(Names.ExecutedChangesAmountAttributeNames) ?? _defaultExecutedChangesAmountAttributeNames;
        }

        public T ExecutedChangesAmountAttributeNames(string attributeNames)
        {
            Properties.String(Names.ExecutedChangesAmountAttributeNames, attributeNames);
            return (T)this;
        }

        public override string ExecutedChangesContractAmountAttributeNames()
        {
            return Properties.String(Names.ExecutedChangesContractAmountAttributeNames) ?? _defaultExecutedChangesContractAmountAttributeNames;
        }

        public T ExecutedChangesContractAmountAttributeNames(string attributeNames)
        {
            Properties.String(Names.ExecutedChangesContractAmountAttributeNames, attributeNames);
            return (T)this;
        }

        public override string ItemsSubTotalAmountAttributeNames()
        {
            return Properties.String(Names.ItemsSubTotalAmountAttributeNames) ?? _defaultItemsSubTotalAmountAttributeNames;
        }

        public T ItemsSubTotalAmountAttributeNames(string attributeNames)
        {
            Properties.String(Names.ItemsSubTotalAmountAttributeNames, attributeNames);
            return (T)this;
        }

        public override string MarkupsSubTotalAmountAttributeNames()
        {
            return Properties.String(Names.MarkupsSubTotalAmountAttributeNames) ?? _defaultMarkupsSubTotalAmountAttributeNames;
        }

        public T MarkupsSubTotalAmountAttributeNames(string attributeNames)
        {
            Properties.String(Names.MarkupsSubTotalAmountAttributeNames, attributeNames);
            return (T)this;
        }

        public override string MarkupDiscriminatorAttributeName()
        {
            return Properties.String(Names.MarkupDiscriminatorAttributeName) ?? _defaultMarkupDiscriminatorAttributeName;
        }

        public T MarkupDiscriminatorAttributeName(string attributeName)
        {
            Properties.String(Names.MarkupDiscriminatorAttributeName, attributeName);
            return (T)this;
        }

        public override string MarkupDiscriminatorAttributeValue()
        {
            return Properties.String(Names.MarkupDiscriminatorAttributeValue) ?? _defaultMarkupDiscriminatorAttributeValue;
        }

        public T MarkupDiscriminatorAttributeValue(string attributeValue)
        {
            Properties.String(Names.MarkupDiscriminatorAttributeValue, attributeValue);
            return (T)this;
        }

        public override bool CalculateGrossTotal()
        {
            // BoolOrDefault yields a nullable bool, and GetValueOrDefault turns a null result into
            // false. The result is the stored flag, or else the default field, which is true
            // unless a subclass changed it.
            return Properties.BoolOrDefault(Names.CalculateGrossTotal, _defaultCalculateGrossTotal).GetValueOrDefault();
        }

        public T CalculateGrossTotal(bool value)
        {
            // A stored false overrides a true default, because the getter falls back to the
            // default field only when no value is stored.
            Properties.Bool(Names.CalculateGrossTotal, value);
            return (T)this;
        }

        public override bool CalculatePreviouslyApprovedChanges()
        {
            // Defaults to _defaultCalculatePreviouslyApprovedChanges. The shown subclasses set
            // that to true only when the CalculationType at construction was ChangeOrder; for
            // example, an expense processor built from properties holding ChangeOrder returns true
            // here unless false was stored.
            return Properties.BoolOrDefault(Names.CalculatePreviouslyApprovedChanges, _defaultCalculatePreviouslyApprovedChanges).GetValueOrDefault();
        }

        public T CalculatePreviouslyApprovedChanges(bool value)
        {
            Properties.Bool(Names.CalculatePreviouslyApprovedChanges, value);
            return (T)this;
        }

        public override bool CalculateExecutedChanges()
        {
            // The field initializer makes this default true, but both shown subclasses assign
            // false for Contract and ChangeRequest and true for ChangeOrder. The true initializer
            // therefore survives only for a type their switch does not list.
            return Properties.BoolOrDefault(Names.CalculateExecutedChanges, _defaultCalculateExecutedChanges).GetValueOrDefault();
        }

        public T CalculateExecutedChanges(bool value)
        {
            Properties.Bool(Names.CalculateExecutedChanges, value);
            return (T)this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Rebuilds the cached Sort from the nested entry. When no entry exists, the field
            // keeps its previous value rather than being cleared.
            PropertyCollection previouslyApprovedChangesSort = Properties.Properties(Names.PreviouslyApprovedChangesSort);
            if (previouslyApprovedChangesSort != null) _previouslyApprovedChangesSort = new Sort(previouslyApprovedChangesSort);
        }

        public ContractCalculationsProcessor(string name) : base(name)
        {
            // Calls the virtual SetDefaults before the subclass constructor body runs. For a new
            // name-only object, CalculationType() falls back to Contract while the defaults are
            // chosen.
            SetDefaults();
        }

        public ContractCalculationsProcessor(PropertyCollection properties) : base(properties)
        {
            // Here Properties comes from the supplied collection, so a stored CalculationType
            // steers which defaults the subclass picks.
            SetDefaults();
        }
    }
}
