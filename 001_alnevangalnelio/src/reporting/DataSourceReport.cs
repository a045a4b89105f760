/*
 * A report that keeps its name, author, title, description, release and media flags and an XML
 * report body in its property collection. It also holds two typed lists, filters and data sources.
 * Each list is rebuilt from a stored collection of the same name when properties are set, or
 * created on demand by the fluent add methods or by Prepare. Every setter returns the same report
 * so calls chain, and the explicit IBuild.Prepare forwards to a virtual Prepare that subclasses
 * can extend.
 */
using System.Collections.Generic;
using System.ComponentModel;

using alnevan.galnelio.collection;
using alnevan.galnelio.datasource;
using alnevan.galnelio.property;
using alnevan.galnelio.reporting.filtering;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.reporting
{
    [Bindable(true)]
    public class DataSourceReport : ReportBase, IBuild
    {
        /// <summary>
        /// Protected so subclasses can fill it after createDataSources. It stays null until a
        /// DataSources collection is wrapped or created.
        /// </summary>
        protected PropertiedCollection<DataSourceBase> _dataSources;

        /// <summary>
        /// Null until a stored Filters collection is wrapped or createFilters makes one; until then
        /// Filters() returns the shared empty list.
        /// </summary>
        private FilterCollection _filters;

        public DataSourceReport Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        [Bindable(true)]
        public string Author()
        {
            return Properties.String("Author");
        }

        public DataSourceReport Author(string author)
        {
            Properties.String("Author", author);
            return this;
        }

        [Bindable(true)]
        [DataSourceEditor]
        public string DataSourceName()
        {
            return Properties.String("DataSourceName");
        }

        public DataSourceReport DataSourceName(string dataSourceName)
        {
            Properties.String("DataSourceName", dataSourceName);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string Description()
        {
            return Properties.String("Description");
        }

        public DataSourceReport Description(string description)
        {
            Properties.String("Description", description);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string Title()
        {
            return Properties.String("Title");
        }

        public DataSourceReport Title(string title)
        {
            Properties.String("Title", title);
            return this;
        }

        [Bindable(true)]
        [Browsable(false)]
        public string Report()
        {
            // Returns the body as plain text taken from the stored XML resource, or null when that
            // resource is null.
            return Properties.Xml<appresource.XElementAppResource>("Report")?.InnerContent;
        }

        public DataSourceReport Report(string report)
        {
            Properties.Xml("Report", new appresource.XElementAppResource { InnerContent = report });
            return this;
        }

        [Bindable(true)]
        public IEnumerable<Filter> Filters()
        {
            return _filters ?? OrderedHelper<Filter>.Empty;
        }

        public DataSourceReport Filter(Filter filter)
        {
            createFilters();
            _filters.Add(filter);
            return this;
        }

        [Bindable(true)]
        public bool IsPreRelease()
        {
            // An absent flag reads as false through the supplied default before .Value unwraps the
            // result.
            return Properties.BoolOrDefault("IsPreRelease", false).Value;
        }

        public DataSourceReport IsPreRelease(bool isPreRelease)
        {
            Properties.Bool("IsPreRelease", isPreRelease);
            return this;
        }

        [Bindable(true)]
        public bool IncludeMediaImages()
        {
            return Properties.BoolOrDefault("IncludeMediaImages", false).Value;
        }

        public DataSourceReport IncludeMediaImages(bool includeMediaImages)
        {
            Properties.Bool("IncludeMediaImages", includeMediaImages);
            return this;
        }

        [Bindable(true)]
        [IsCollection(typeof(DataSourceReference))]
        public IOrdered<DataSourceBase> DataSources()
        {
            return _dataSources ?? OrderedHelper<DataSourceBase>.Empty;
        }

        public DataSourceReport DataSource(DataSourceBase dataSource)
        {
            createDataSources();
            _dataSources.Add(dataSource);
            return this;
        }

        public DataSourceReport()
            : base("DataSourceReport")
        { }

        /// <summary>
        /// Lets a subclass store its data under a root name other than DataSourceReport.
        /// </summary>
        protected DataSourceReport(string name)
            : base(name)
        { }

        public DataSourceReport(PropertyCollection properties)
            : base(properties)
        { }

        /// <summary>
        /// After the base step, rewraps both lists from the stored Filters and DataSources
        /// collections. A missing collection leaves its field as it was, so lazy creation still
        /// applies.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var filtersPropertyCollection = Properties.Properties("Filters");
            if (filtersPropertyCollection != null) { _filters = new FilterCollection(filtersPropertyCollection); }

            var dataSourcesPropertyCollection = Properties.Properties("DataSources");
            if (dataSourcesPropertyCollection != null)
            {
                _dataSources = new PropertiedCollection<DataSourceBase>(dataSourcesPropertyCollection, DataSourceBase.Create);
            }
        }

        /// <summary>
        /// Creates the DataSources collection once, with DataSourceBase.Create rebuilding each
        /// item; later calls reuse it.
        /// </summary>
        protected void createDataSources()
        {
            if (_dataSources == null)
            {
                _dataSources = new PropertiedCollection<DataSourceBase>(Properties.New("DataSources"), DataSourceBase.Create);
            }
        }

        private void createFilters()
        {
            if (_filters == null) { _filters = new FilterCollection(Properties.New("Filters")); }
        }

        /// <summary>
        /// Explicit interface member: callers reach it through IBuild, while subclasses override
        /// the protected virtual Prepare.
        /// </summary>
        void IBuild.Prepare()
        {
            Prepare();
        }

        /// <summary>
        /// Makes sure both lists exist, so afterwards Filters() and DataSources() return the
        /// report's own collections even when they are empty. An override that skips this base call
        /// may leave them unset.
        /// </summary>
        protected virtual void Prepare()
        {
            createDataSources();
            createFilters();
        }
    }
}
