/*
 * Analytics feature that holds three ordered child lists: metrics, dimensions and facts. Each list
 * is kept in a typed collection built over a nested property collection. The lists are created
 * lazily. Adding an item creates its collection under a fixed key, onPropertiesSet rebuilds any
 * list whose key is already in the loaded properties, and IBuild.Prepare forces all three to
 * exist. The getters never return null; while a list is missing they return an empty ordered
 * sequence, and removals on a missing list do nothing.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.collection;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.feature.analytics
{
    [Bindable(true)]
    public class Analytics : Feature, IBuild
    {
        /// <summary>
        /// This field is null until the first add, Prepare, or a load that finds the Metrics key;
        /// the same holds for the two fields below.
        /// </summary>
        private MetricCollection _metrics;
        private DimensionCollection _dimensions;
        private FactCollection _facts;

        public Analytics() : base("Analytics") { }
        public Analytics(PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        public IOrdered<Metric> Metrics()
            => _metrics ?? OrderedHelper<Metric>.Empty;

        public Analytics Metric(Metric metric)
        {
            createMetrics();
            _metrics.Add(metric);
            return this;
        }
        private void createMetrics()
        {
            if (_metrics == null)
            {
                // Properties.New is given the same key name that onPropertiesSet later looks up,
                // so an added list is found again when the properties are reloaded.
                _metrics = new MetricCollection(Properties.New(Names.Metrics));
            }
        }
        public Analytics RemoveMetric(Metric metric)
        {
            _metrics?.Remove(metric);
            return this;
        }

        [Bindable(true)]
        public IOrdered<Dimension> Dimensions()
            => _dimensions ?? OrderedHelper<Dimension>.Empty;

        public Analytics Dimension(Dimension dimension)
        {
            createDimensions();
            _dimensions.Add(dimension);
            return this;
        }
        private void createDimensions()
        {
            if (_dimensions == null)
            {
                _dimensions = new DimensionCollection(Properties.New(Names.Dimensions));
            }
        }
        public Analytics RemoveDimension(Dimension dimension)
        {
            _dimensions?.Remove(dimension);
            return this;
        }

        [Bindable(true)]
        public IOrdered<Fact> Facts()
            => _facts ?? OrderedHelper<Fact>.Empty;

        /// <summary>
        /// This Facts overload adds a single fact and returns the feature for chaining, in the same
        /// way as Metric and Dimension.
        /// </summary>
        public Analytics Facts(Fact fact)
        {
            createFacts();
            _facts.Add(fact);
            return this;
        }
        private void createFacts()
        {
            if (_facts == null)
            {
                _facts = new FactCollection(Properties.New(Names.Facts));
            }
        }
        public Analytics RemoveFact(Fact fact)
        {
            _facts?.Remove(fact);
            return this;
        }

        /// <summary>
        /// Runs after base.onPropertiesSet. Each list is rebuilt only if its key exists, so a
        /// missing key leaves the field's current value in place.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection metricProperties = Properties.Properties(Names.Metrics);
            if (metricProperties != null)
            {
                _metrics = new MetricCollection(metricProperties);
            }

            PropertyCollection dimensionProperties = Properties.Properties(Names.Dimensions);
            if (dimensionProperties != null)
            {
                _dimensions = new DimensionCollection(dimensionProperties);
            }

            PropertyCollection factProperties = Properties.Properties(Names.Facts);
            if (factProperties != null)
            {
                _facts = new FactCollection(factProperties);
            }
        }

        void IBuild.Prepare()
        {
            createMetrics();
            createDimensions();
            createFacts();
        }

        private static class Names
        {
            public const string Metrics = "Metrics";
            public const string Dimensions = "Dimensions";
            public const string Facts = "Facts";
        }
    }
}
