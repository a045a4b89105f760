/*
 * A fetch request carrying a single data source definition. The definition is held in a
 * property-backed collection under the "DataSource" section, which the setter keeps at no more
 * than one item.
 */
using alnevan.galnelio.hub.definition.calendar;
using alnevan.galnelio.property;
using System.Linq;

namespace alnevan.galnelio.hub.calendar
{
    public class FetchDataSourceRequest : FetchRequest<FetchDataSourceRequest>
    {
        private PropertiedCollection<DataSourceDef> _dataSource = null;

        public DataSourceDef DataSource()
        {
            return _dataSource?.FirstOrDefault();
        }

        public FetchDataSourceRequest DataSource(DataSourceDef dataSource)
        {
            // Clearing first means that passing null removes any earlier data source and leaves
            // the collection empty.
            _dataSource?.Clear();

            if (dataSource != null)
            {
                if (_dataSource == null)
                {
                    _dataSource = new PropertiedCollection<DataSourceDef>(Properties.New("DataSource"));
                }
                _dataSource.Add(dataSource);
            }

            return this;
        }

        public FetchDataSourceRequest() : base("FetchDataSourceRequest") { }
        public FetchDataSourceRequest(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Loading replaces the field outright, so it becomes null when the loaded properties
            // have no "DataSource" section.
            _dataSource = Properties
                .Properties("DataSource")
                ?.ToPropertiedCollection(DataSourceDefFactory.Create);
        }
    }
}
