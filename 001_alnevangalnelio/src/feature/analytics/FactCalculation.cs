/*
 * Abstract calculation attached to a fact metric, holding a value path, an items path and at most
 * one items condition. The condition is kept in a ConditionCollection so it can be stored as
 * nested properties. The setter replaces any earlier condition, and the getter returns the first
 * entry or null.
 */
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.condition;
using System.Linq;

namespace alnevan.galnelio.feature.analytics
{
    [Bindable(true)]
    public abstract class FactCalculation : Propertied
    {
        /// <summary>
        /// Null until a condition is set or a load finds the ItemsCondition key; it then holds zero
        /// or one condition.
        /// </summary>
        protected ConditionCollection _itemsCondition;

        public FactCalculation() : base(Names.Calculation) { }
        public FactCalculation(string name) : base(name) { }
        public FactCalculation(PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        [PathEditor]
        public string ValuePath() => Properties.String(Names.ValuePath);
        public FactCalculation ValuePath(string path)
        {
            Properties.String(Names.ValuePath, path);
            return this;
        }
        [Bindable(true)]
        [PathEditor]
        public string ItemsPath() => Properties.String(Names.ItemsPath);
        public FactCalculation ItemsPath(string path)
        {
            Properties.String(Names.ItemsPath, path);
            return this;
        }
        [Bindable(true)]
        public Condition ItemsCondition() =>
            _itemsCondition?.FirstOrDefault();
        /// <summary>
        /// Creates the collection on first use and clears it on later calls, so passing null
        /// removes the current condition and leaves an empty collection behind.
        /// </summary>
        public FactCalculation ItemsCondition(Condition condition)
        {
            if (_itemsCondition == null)
            {
                _itemsCondition = new ConditionCollection(Properties.New(Names.ItemsCondition));
            }
            else
            {
                _itemsCondition.Clear();
            }
            if (condition != null)
            {
                _itemsCondition.Add(condition);
            }
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection itemsConditionProperties = Properties.Properties(Names.ItemsCondition);
            if (itemsConditionProperties != null)
            {
                // Rebuilt only when the key is present, so a load without that key leaves the
                // current condition in place.
                _itemsCondition = new ConditionCollection(itemsConditionProperties);
            }
        }

        public static class Names
        {
            public const string Calculation = "Calculation";
            public const string ValuePath = "ValuePath";
            public const string ItemsPath = "ItemsPath";
            public const string ItemsCondition = "ItemsCondition";
        }
    }
}
