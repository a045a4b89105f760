/*
 * Wraps one schema attribute for display. Its type, data type and lookup list are read straight
 * from the wrapped attribute, and its name, label and paths come from the shared node base.
 */
using alnevan.galnelio.datasource.schema;
using alnevan.galnelio.entity;

namespace alnevan.reporting.DataSource.Schema
{
    public sealed class DataSourceSchemaAttributeViewModel : DataSourceSchemaNodeViewModel
    {
        private readonly DataSourceSchemaAttribute _attribute;

        public DataSourceSchemaAttributeType Type => _attribute.Type;
        public EntityAttributeDataType DataType => _attribute.DataType;
        public string LookupList => _attribute.LookupList;

        public DataSourceSchemaAttributeViewModel(DataSourceSchemaAttribute attribute, DataSourceSchemaObjectViewModel parent) : base(attribute, parent)
        {
            // The same attribute also goes to the base as its node; this typed copy is kept so the
            // attribute-only properties can be read without a cast.
            _attribute = attribute;
        }
    }
}
