/*
 * Plain data holder for a filter column. It pairs a data-source field name with an
 * entity-definition attribute name, a label and a data type, and names FilterColumnLoader as its
 * loader.
 */
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.configuration
{
    [Loader(typeof(FilterColumnLoader))]
    public class FilterColumn
    {
        private string _dataSourceFieldName;
        private string _entityDefAttributeName;
        private string _label;
        private EntityAttributeDataType _dataType;

        public string DataSourceFieldName
        {
            get { return _dataSourceFieldName; }
            set { _dataSourceFieldName = value; }
        }

        public string EntityDefAttributeName
        {
            get { return _entityDefAttributeName; }
            set { _entityDefAttributeName = value; }
        }

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public EntityAttributeDataType DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        public FilterColumn()
        {

        }

        /// <summary>
        /// Copies the data-source field name, attribute name, data type and label from the given
        /// column into the new instance.
        /// </summary>
        public FilterColumn(FilterColumn filterColumn, bool copyKeys)
        {
            DataSourceFieldName = filterColumn.DataSourceFieldName;
            EntityDefAttributeName = filterColumn.EntityDefAttributeName;
            DataType = filterColumn.DataType;
            Label = filterColumn.Label;
        }

    }
}
