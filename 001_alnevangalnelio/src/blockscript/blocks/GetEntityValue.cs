/*
 * Script block naming an entity input and a data source, plus an attribute path given both as a
 * fixed string and as an input name, an Output and a DataType. Copy returns a block made by the
 * copy constructor, which copies all six strings from the source.
 */
namespace alnevan.galnelio.blockscript.blocks
{
    public class GetEntityValue : Block
    {
        /// <summary>
        /// Backing field for EntityInput, whose property is declared at the end of the class, after
        /// Copy.
        /// </summary>
        private string _entityInput;

        public override string BlockName { get { return "GetEntityValue"; } }

        private string _dataSourceName;
        public string DataSourceName { get { return _dataSourceName; } set { _dataSourceName = value; } }

        private string _attributePath;
        public string AttributePath { get { return _attributePath; } set { _attributePath = value; } }

        private string _attributePathInput;
        public string AttributePathInput { get { return _attributePathInput; } set { _attributePathInput = value; } }

        private string _output;
        public string Output { get { return _output; } set { _output = value; } }

        private string _dataType;
        public string DataType { get { return _dataType; } set { _dataType = value; } }

        public GetEntityValue() : base() { }
        public GetEntityValue(GetEntityValue getEntityValueBlock)
        {
            DataSourceName = getEntityValueBlock.DataSourceName;
            AttributePath = getEntityValueBlock.AttributePath;
            AttributePathInput = getEntityValueBlock.AttributePathInput;
            Output = getEntityValueBlock.Output;
            DataType = getEntityValueBlock.DataType;
            EntityInput = getEntityValueBlock.EntityInput;
        }

        public override Block Copy()
        {
            return new GetEntityValue(this);
        }

        /// <summary>
        /// Plain get and set over _entityInput; the copy constructor reads and writes the value
        /// through this property.
        /// </summary>
        public string EntityInput
        {
            get { return _entityInput; }

            set { _entityInput = value; }

        }
    }
}
