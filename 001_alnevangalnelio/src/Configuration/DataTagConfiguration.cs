/*
 * Holds an app name, a list name and a list of DataTag items under an EntityKey. It offers lookups
 * that find a tag by name or by culture label key. The Loader attribute names
 * DataTagConfigurationLoader for this type. The copy constructor builds a new list filled with
 * copied tags.
 */
using System.Collections.Generic;
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.ui;
using System.Linq;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.configuration
{
    [Loader(typeof(DataTagConfigurationLoader))]
    public class DataTagConfiguration
    {
        private EntityKey _key;
        private string _appName;
        private string _listName;
        private List<DataTag> _dataTags;

        #region " Accessors "

        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        public string ListName
        {
            get { return _listName; }
            set { _listName = value; }
        }

        public List<DataTag> DataTags
        {
            get { return _dataTags; }
            set { _dataTags = value; }
        }

        #endregion

        #region " Constructors "

        /// <summary>
        /// Key, DataTags and ListName start non-null, with ListName empty. AppName starts null.
        /// </summary>
        public DataTagConfiguration()
        {
            this.Key = new EntityKey();
            this.DataTags = new List<DataTag>();
            this.ListName = string.Empty;
        }

        public DataTagConfiguration(DataTagConfiguration dataTagConfiguration, bool copyKeys)
        {
            // The key is cloned only when copyKeys is set and the source has a key; otherwise a
            // fresh EntityKey is used. copyKeys is also passed to each tag copy below.
            this.Key = copyKeys && dataTagConfiguration.Key != null ? new EntityKey(dataTagConfiguration.Key) : new EntityKey();

            this.DataTags = new List<DataTag>();
            this.AppName = dataTagConfiguration.AppName;
            this.ListName = dataTagConfiguration.ListName;

            foreach (DataTag dataTag in dataTagConfiguration.DataTags)
            {
                this.DataTags.Add(new DataTag(dataTag, copyKeys));
            }
        }

        #endregion " Constructors "

        #region " Public Methods "

        /// <summary>
        /// Returns the first tag whose Name matches exactly under string ==, or null if none does.
        /// With duplicate names, the earlier entry in DataTags wins.
        /// </summary>
        public DataTag GetDataTagByName(string name)
        {
            return DataTags.FirstOrDefault(dt => dt.Name == name);
        }

        /// <summary>
        /// Uses the same first-match rule as GetDataTagByName, but compares CultureLabelKey. It
        /// returns null when nothing matches.
        /// </summary>
        public DataTag GetDataTagByCultureLabelKey(string cultureLabelKey)
        {
            return DataTags.FirstOrDefault(dt => dt.CultureLabelKey == cultureLabelKey);
        }

        public bool HasDataTag(string name)
        {
            return DataTags.Any(dt => dt.Name == name);
        }

        #endregion
    }
}
