/*
 * Groups the data views and data view definitions that the server returns as one configuration.
 * The copy constructor rebuilds both lists element by element and passes copyKeys down, so either
 * every copied view and definition keeps its key or none does.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.dataview
{
    public class DataViewConfiguration
    {
        private List<DataView> _dataViews;
        private List<DataViewDef> _dataViewsDef;

        public List<DataView> DataViews
        {
            get
            {
                return _dataViews;
            }
            set
            {
                _dataViews = value;
            }
        }
        public List<DataViewDef> DataViewsDef
        {
            get
            {
                return _dataViewsDef;
            }
            set
            {
                _dataViewsDef = value;
            }
        }

        /// <summary>
        /// Starts with two empty lists so callers can add to them without null checks.
        /// </summary>
        public DataViewConfiguration()
        {
            this.DataViews = new List<DataView>();
            this.DataViewsDef = new List<DataViewDef>();
        }

        /// <summary>
        /// A null list in the source becomes an empty list in the copy.
        /// </summary>
        public DataViewConfiguration(DataViewConfiguration dataViewConfiguration, bool copyKeys)
        {
            this.DataViews = new List<DataView>();
            if (dataViewConfiguration.DataViews != null)
            {
                foreach (DataView dataView in dataViewConfiguration.DataViews)
                {
                    this.DataViews.Add(new DataView(dataView, copyKeys));
                }
            }
            this.DataViewsDef = new List<DataViewDef>();
            if (dataViewConfiguration.DataViewsDef != null)
            {
                foreach (DataViewDef dataViewDef in dataViewConfiguration.DataViewsDef)
                {
                    this.DataViewsDef.Add(new DataViewDef(dataViewDef, copyKeys));
                }
            }
        }
    }
}
