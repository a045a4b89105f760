/*
 * A publish item pairs a label with a list of data sources. The default constructor starts the
 * list empty. The copy constructor fills a new list with new DataSource objects built from each
 * source entry, so adding entries to the copy, or removing them, leaves the original list
 * unchanged.
 */
using System.Collections.Generic;
using alnevan.galnelio.data;

namespace alnevan.galnelio.publishing
{
    public class PublishItemConfiguration
    {
        private string _label;
        public string Label
        {
            get => _label;
            set => _label = value;
        }

        private List<DataSource> _dataSources;
        public List<DataSource> DataSources
        {
            get => _dataSources;
            set => _dataSources = value;
        }

        public PublishItemConfiguration()
        {
            DataSources = new List<DataSource>();
        }

        public PublishItemConfiguration(PublishItemConfiguration publishItemConfiguration, bool copyKeys)
        {
            Label = publishItemConfiguration.Label;
            DataSources = new List<DataSource>();
            // A null source list gives an empty list here instead of null.
            if (publishItemConfiguration.DataSources != null)
            {
                foreach (DataSource dataSource in publishItemConfiguration.DataSources)
                {
                    DataSources.Add(new DataSource(dataSource));
                }
            }
        }
    }
}
