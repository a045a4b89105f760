/*
 * Describes one data source of a filter as a Name string and a Path string kept in its property
 * collection. Each has a getter and a fluent setter that returns the same object.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.report.filter
{
    public class FilterDataSource : Propertied
    {
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public FilterDataSource Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public FilterDataSource Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        public FilterDataSource()
            : base(Names.DataSource)
        { }

        public FilterDataSource(PropertyCollection properties)
            : base(properties)
        { }

        /// <summary>
        /// Hides the base Create with one that always yields a FilterDataSource, whatever the
        /// stored name is. FilterDataSourceCollection passes it as its item factory.
        /// </summary>
        public static new FilterDataSource Create(PropertyCollection properties)
        {
            return new FilterDataSource(properties);
        }

        internal static class Names
        {
            public const string DataSource = "DataSource";
            public const string Name = "Name";
            public const string Path = "Path";
        }
    }
}
