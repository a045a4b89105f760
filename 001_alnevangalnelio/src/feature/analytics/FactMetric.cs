/*
 * Metric entry of a fact, holding a Name and an ordered list of calculations such as FactSum. The
 * calculation list is created lazily under the Calculations key on the first add or when
 * IBuild.Prepare runs. onPropertiesSet rebuilds it when that key is present in the loaded
 * properties, and it reads as an empty sequence while missing.
 */
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using alnevan.galnelio.collection;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.feature.analytics
{
    [Bindable(true)]
    public class FactMetric : Propertied, IBuild
    {
        #region fields
        /// <summary>
        /// Null until the first add, Prepare, or a load that finds the Calculations key; removal
        /// does nothing while it is null.
        /// </summary>
        private FactCalculationCollection _calculations;
        #endregion

        public FactMetric() : base(Names.Metric) { }
        public FactMetric(PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        public string Name() => Properties.String(Names.Name);
        public FactMetric Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        [Bindable(true)]
        public IOrdered<FactCalculation> Calculations()
            => _calculations ?? OrderedHelper<FactCalculation>.Empty;

        public FactMetric Calculation(FactCalculation calculation)
        {
            createCalculations();
            _calculations.Add(calculation);
            return this;
        }
        private void createCalculations()
        {
            if (_calculations == null)
            {
                _calculations = new FactCalculationCollection(Properties.New(Names.Calculations));
            }
        }
        public FactMetric RemoveCalculation(FactCalculation calculation)
        {
            _calculations?.Remove(calculation);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection calculationProperties = Properties.Properties(Names.Calculations);
            if (calculationProperties != null)
            {
                // Only calculations whose names the FactCalculationCollection factory recognizes
                // are recreated, and that factory recognizes only "Sum".
                _calculations = new FactCalculationCollection(calculationProperties);
            }
        }

        void IBuild.Prepare()
        {
            createCalculations();
        }

        public static class Names
        {
            public const string Metric = "Metric";
            public const string Calculations = "Calculations";
            public const string Name = "Name";
        }
    }
}
