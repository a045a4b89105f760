/*
 * Data source kind "Reference" that stores only a Name, edited with a DataSourceEditor tied to
 * DataStoreDataSource. It hides the inherited Label and Name with its own versions.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.datasource
{
    [Bindable(true)]
    public class DataSourceReference : DataSourceBase
    {
        public DataSourceReference()
            : base("DataSourceReference")
        {
        }

        public DataSourceReference(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Always null, and Browsable(false) keeps it out of property browsers.
        /// </summary>
        [Browsable(false)]
        public new string? Label() => null;

        [Bindable(true)]
        [DataSourceEditor(typeof(DataStoreDataSource))]
        public new string? Name() => Properties.String("Name");

        public DataSourceReference Name(string? name)
        {
            Properties.String("Name", name);
            return this;
        }

        public override string type => "Reference";
    }
}
