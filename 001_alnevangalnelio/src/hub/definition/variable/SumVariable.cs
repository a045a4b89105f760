/*
 * Defines a "Sum" variable over an Entities expression and a Path, with an optional Absolute flag,
 * a Code string, a CurrencyType and a single items condition. The condition is held in a
 * ConditionCollection backed by a nested "ItemsCondition" property collection. setItemsCondition
 * creates or clears that collection and adds the new condition, and onPropertiesSet rebuilds it
 * from stored data. ItemsCondition() returns only the first entry, so at most one condition is
 * exposed.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.Linq;
using alnevan.galnelio.hub.definition.visual;


namespace alnevan.galnelio.hub.definition.variable
{
    [System.ComponentModel.Bindable(true)]
    public class SumVariable : Variable<SumVariable>
    {
        private static class Names
        {
            public const string Sum = "Sum";
            public const string Entities = "Entities";
            public const string Path = "Path";
            public const string Absolute = "Absolute";
            public const string ItemsCondition = "ItemsCondition";
            public const string Code = "Code";
            public const string CurrencyType = "CurrencyType";
        }

        /// <summary>
        /// Null until a condition is set or a stored "ItemsCondition" collection is loaded.
        /// </summary>
        private ConditionCollection _itemsConditions;

        [System.ComponentModel.Bindable(true)]
        [ExpressionEditor]
        public string Entities() => Properties.String("Entities");

        public SumVariable Entities(string entities)
        {
            Properties.String("Entities", entities);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        [PathEditor]
        public string Path() => Properties.String("Path");

        public SumVariable Path(string path)
        {
            Properties.String("Path", path);
            return this;
        }

        /// <summary>
        /// Returns null, not false, when "Absolute" was never written; the setter also accepts
        /// null.
        /// </summary>
        [System.ComponentModel.Bindable(true)]
        public bool? Absolute() => Properties.BoolOrDefault(Names.Absolute, null);

        public SumVariable Absolute(bool? absolute)
        {
            Properties.Bool(Names.Absolute, absolute);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public string Code() => Properties.String("Code");

        public SumVariable Code(string code)
        {
            Properties.String("Code", code);
            return this;
        }

        public SumVariable ItemsCondition(Condition condition)
        {
            setItemsCondition(condition);
            return this;
        }

        public CurrencyType CurrencyType()
        {
            // Defaults to CurrencyType.None, unlike RoundCurrencyVariable, which defaults to
            // Project.
            return Properties.EnumOrDefault<CurrencyType>("CurrencyType", visual.CurrencyType.None);
        }

        public SumVariable CurrencyType(CurrencyType currencyType)
        {
            Properties.Enum("CurrencyType", currencyType);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public Condition ItemsCondition()
        {
            // The null-conditional gives null when no collection exists yet, and FirstOrDefault
            // gives null when the collection is empty.
            return _itemsConditions?.FirstOrDefault();
        }

        public void setItemsCondition(Condition condition)
        {
            // On first use this creates the collection over a new nested "ItemsCondition" entry;
            // later calls clear it, so at most one condition remains.
            if (_itemsConditions == null)
            {
                _itemsConditions = new ConditionCollection(Properties.New("ItemsCondition"));
            }
            else
            {
                _itemsConditions.Clear();
            }

            // A null condition leaves the collection empty, so ItemsCondition() then returns null.
            if (condition != null)
            {
                _itemsConditions.Add(condition);
            }
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var props = Properties.Properties("ItemsCondition");
            // If no stored collection exists, the current one is kept.
            if (props != null)
            {
                _itemsConditions = new ConditionCollection(props);
            }
        }

        public SumVariable() : base(Names.Sum)
        {
        }

        public SumVariable(PropertyCollection properties) : base(properties)
        {
        }
    }
}
