/*
 * Base analytics fact that holds a name, a cost type, an AppName and two ordered child lists,
 * metrics and dimensions, all kept in its property collection. The child lists are created lazily.
 * Adding an item creates the collection under its key, onPropertiesSet rebuilds whichever lists
 * already exist in the loaded properties, and IBuild.Prepare forces both to exist. While a list is
 * missing, its getter returns an empty sequence and removal does nothing. FactCollection recreates
 * the Entity and Table subtypes from their property names.
 */
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using alnevan.galnelio.collection;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.feature.analytics
{
    [Bindable(true)]
    public class Fact : Propertied, IBuild
    {
        #region fields
        /// <summary>
        /// Both fields stay null until the first add, Prepare, or a load that finds their key.
        /// </summary>
        private FactMetricCollection _metrics;
        private FactDimensionCollection _dimensions;
        #endregion

        public Fact() : base(Names.Fact) { }
        public Fact(string name) : base(name) { }
        public Fact(PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        public string Name() => Properties.String(Names.Name);
        public Fact Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        [Bindable(true)]
        public FactCostType CostType() => Properties.EnumOrDefault(Names.CostType, FactCostType.None);
        /// <summary>
        /// Stores the given cost type under the same key the getter reads.
        /// </summary>
        public Fact Type(FactCostType type)
        {
            Properties.Enum(Names.CostType, type);
            return this;
        }

        [Bindable(true)]
        public IOrdered<FactMetric> Metrics()
            => _metrics ?? OrderedHelper<FactMetric>.Empty;

        public Fact Metric(FactMetric metric)
        {
            createMetrics();
            _metrics.Add(metric);
            return this;
        }
        private void createMetrics()
        {
            if (_metrics == null)
            {
                // Created under the Metrics key that onPropertiesSet reads back, so added metrics
                // are found again after a reload.
                _metrics = new FactMetricCollection(Properties.New(Names.Metrics));
            }
        }
        public Fact RemoveMetric(FactMetric metric)
        {
            _metrics?.Remove(metric);
            return this;
        }

        [Bindable(true)]
        public IOrdered<FactDimension> Dimensions()
            => _dimensions ?? OrderedHelper<FactDimension>.Empty;

        public Fact Dimension(FactDimension dimension)
        {
            createDimensions();
            _dimensions.Add(dimension);
            return this;
        }
        private void createDimensions()
        {
            if (_dimensions == null)
            {
                _dimensions = new FactDimensionCollection(Properties.New(Names.Dimensions));
            }
        }
        public Fact RemoveDimension(FactDimension dimension)
        {
            _dimensions?.Remove(dimension);
            return this;
        }

        [Bindable(false)]
        public string AppName() => Properties.String(Names.AppName);
        public Fact AppName(string appName)
        {
            Properties.String(Names.AppName, appName);
            return this;
        }

        /// <summary>
        /// Runs after base.onPropertiesSet. A list whose key is absent keeps its current field
        /// value instead of being reset.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection metricProperties = Properties.Properties(Names.Metrics);
            if (metricProperties != null)
            {
                _metrics = new FactMetricCollection(metricProperties);
            }

            PropertyCollection dimensionProperties = Properties.Properties(Names.Dimensions);
            if (dimensionProperties != null)
            {
                _dimensions = new FactDimensionCollection(dimensionProperties);
            }
        }

        /// <summary>
        /// Explicit interface implementation, so Prepare is reachable only through an IBuild
        /// reference; it makes both collections exist, even if they are empty.
        /// </summary>
        void IBuild.Prepare()
        {
            createMetrics();
            createDimensions();
        }

        private static class Names
        {
            public const string Fact = "Fact";
            public const string Name = "Name";
            public const string CostType = "CostType";
            public const string Dimensions = "Dimensions";
            public const string Metrics = "Metrics";
            public const string AppName = "AppName";
        }
    }
}
