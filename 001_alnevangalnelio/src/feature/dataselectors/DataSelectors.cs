/*
 * Feature that holds an ordered list of data selectors in a DataSelectorCollection. The list is
 * created lazily under the "DataSelectors" key on the first add or in IBuild.Prepare, and it reads
 * as an empty sequence while missing.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.collection;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.feature.dataselectors
{
    [Bindable(true)]
    public class DataSelectors : Feature, IBuild
    {
        private DataSelectorCollection _dataSelectors;

        public DataSelectors() : base("DataSelectors")
        {
        }

        public DataSelectors(PropertyCollection properties) : base(properties)
        {
        }

        private void createDataSelectors()
        {
            if (_dataSelectors == null)
            {
                _dataSelectors = new DataSelectorCollection(Properties.New("DataSelectors"));
            }
        }

        [Bindable(true)]
        public IOrdered<DataSelector> Selectors()
            => _dataSelectors ?? OrderedHelper<DataSelector>.Empty;

        public DataSelectors Selector(DataSelector dataSelector)
        {
            createDataSelectors();
            _dataSelectors.Add(dataSelector);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Unlike the analytics lists, this runs unconditionally and wraps the feature's own
            // Properties rather than a nested key, so after any load the field is never null.
            _dataSelectors = new DataSelectorCollection(Properties);
        }

        void IBuild.Prepare()
        {
            createDataSelectors();
        }
    }
}
