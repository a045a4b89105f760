/*
 * Describes a transport company entry as a bindable, fluent wrapper over a property collection.
 * Two path strings are stored directly as keys. One optional condition is kept in a child
 * collection under the key Condition. That collection is cached in a field: the setter creates it
 * on first use, and onPropertiesSet rebuilds it from stored child properties, so the getter and
 * the stored data refer to the same collection.
 */
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.transport {
    [Bindable(true)]
    public class TransportCompany : Propertied {
        private ConditionCollection _conditions;

        public TransportCompany() : base(Names.TransportCompany) { }

        public TransportCompany(PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        public Condition Condition() {
            // Returns null both when no condition collection exists yet and when it is empty.
            return _conditions?.FirstOrDefault();
        }

        public TransportCompany Condition(Condition condition)
        {
            setCondition(condition);
            return this;
        }

        /// <summary>
        /// Keeps at most one condition. The first call creates the child collection and later calls
        /// empty it; a null argument leaves it empty, so the getter then yields null.
        /// </summary>
        private void setCondition(Condition condition) {
            if (_conditions == null)
                _conditions = new ConditionCollection(Properties.New(Names.Condition));
            else
                _conditions.Clear();

            if (condition != null)
                _conditions.Add(condition);
        }

        [Bindable(true),PathEditor]
        public string IteratorPath() {
            return Properties.String(Names.IteratorPath);
        }

        public TransportCompany IteratorPath(string iteratorPath) {
            Properties.String(Names.IteratorPath, iteratorPath);
            return this;
        }

        [Bindable(true),PathEditor]
        public string CompanyPath() {
            return Properties.String(Names.CompanyPath);
        }

        public TransportCompany CompanyPath(string companyPath) {
            Properties.String(Names.CompanyPath, companyPath);
            return this;
        }

        protected override void onPropertiesSet() {
            base.onPropertiesSet();
            var conditionProperties = Properties.Properties(Names.Condition);
            if (conditionProperties != null)
                _conditions = new ConditionCollection(conditionProperties);
        }

        private static class Names {
            public const string IteratorPath = "IteratorPath";
            public const string CompanyPath = "CompanyPath";
            public const string Condition = "Condition";
            public const string TransportCompany = "Company";

        }

    }
}
