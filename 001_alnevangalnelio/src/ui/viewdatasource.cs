/*
 * A named app resource that keeps a list of Select items plus a description, a source and a source
 * field, all as plain properties. Both constructors set Select to an empty list, and IsEqualTo
 * matches this data source against another name by its object-name part, ignoring case.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.data;
using alnevan.galnelio.utility;
using System.Collections.Generic;

namespace alnevan.galnelio.ui
{
    public class ViewDataSource : AppResourceBase
    {
        #region fields

        private List<Select> _select;
        private string _description;
        private string _source;
        private string _sourceField;

        #endregion

        #region constructors

        /// <summary>
        /// Both constructors go through initialize, so Select starts as an empty list either way.
        /// </summary>
        public ViewDataSource()
        {
            initialize();
        }

        public ViewDataSource(string name)
        {
            initialize();
            // Name is set after initialize, so it is not affected by the list setup.
            Name = name;
        }
        #endregion

        #region properties

        public List<Select> Select
        {
            get { return _select; }
            set { _select = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string Source
        {
            get { return _source; }
            set { _source = value; }
        }

        public string SourceField
        {
            get { return _sourceField; }
            set { _sourceField = value; }
        }
        #endregion

        #region public

        /// <summary>
        /// Both names are reduced to their object-name part by ObjectNameHelper, then compared
        /// after ToLower, so names that differ only in letter case count as equal.
        /// </summary>
        public bool IsEqualTo(string dataSourceName)
        {
            string name = ObjectNameHelper.GetObjectNameFromCompositeName(Name);
            string dataSourceNameObjectName = ObjectNameHelper.GetObjectNameFromCompositeName(dataSourceName);

            return (name.ToLower() == dataSourceNameObjectName.ToLower());
        }
        #endregion

        #region private

        private void initialize()
        {
            Select = new List<Select>();
        }
        #endregion
    }
}
