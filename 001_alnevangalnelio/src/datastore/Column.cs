/*
 * Describes one column of a data store table: the entity attribute or attributes it takes its
 * value from, an optional template and the attribute data type. ColumnLoader, named by the Loader
 * attribute, reads and writes these four values as XML, and Table's copy constructor duplicates
 * each column through the copy constructor here.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.datastore.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.datastore
{
    [Loader(typeof(ColumnLoader))]
    public class Column : AppResourceBase
    {
        private string _attributeName;
        private string _attributeNames;
        private string _template;
        private EntityAttributeDataType _dataType;

        public Column()
            : base()
        {
        }

        /// <summary>
        /// Copies the four column settings onto a new Column set up by the default constructor.
        /// </summary>
        public Column(Column column, bool copyKeys)
            : this()
        {
            AttributeName = column.AttributeName;
            AttributeNames = column.AttributeNames;
            Template = column.Template;
            DataType = column.DataType;
        }

        #region Properties

        public string AttributeName
        {
            get { return _attributeName; }
            set
            {
                _attributeName = value;
            }
        }

        public string AttributeNames
        {
            get { return _attributeNames; }
            set
            {
                _attributeNames = value;
            }
        }

        public string Template
        {
            get
            {
                return _template;
            }
            set
            {
                _template = value;
            }
        }

        public EntityAttributeDataType DataType
        {
            get { return _dataType; }
            set
            {
                _dataType = value;
            }
        }

        public override string ToString()
        {
            // Returns an empty string instead of null when no attribute name is set, so display
            // code always gets text.
            return _attributeName ?? "";
        }

        #endregion
    }
}
