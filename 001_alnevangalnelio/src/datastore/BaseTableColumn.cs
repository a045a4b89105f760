/*
 * Column resource for BaseTable carrying a Path and a Value, both marked Bindable, with a copy
 * constructor.
 */
using System.ComponentModel;
using alnevan.galnelio.appresource;
using alnevan.galnelio.datastore.loader;
using alnevan.galnelio.loader;


namespace alnevan.galnelio.datastore
{
    [Loader(typeof(BaseTableColumnLoader))]
    public class BaseTableColumn : AppResourceBase
    {
        public BaseTableColumn()
        {
        }

        /// <summary>
        /// Copies Name along with Path and Value; BaseTable's copy constructor calls this once per
        /// column.
        /// </summary>
        public BaseTableColumn(BaseTableColumn column)
            : this()
        {            
            Name = column.Name;
            Path = column.Path;
            Value = column.Value;
        }

        private string _path;
        [Bindable(true)]
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        private string _value;
        [Bindable(true)]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
