/*
 * Definition of one source attribute: its name, data type and whether it is required. The copy
 * constructor copies all three values, so changes to the copy leave the original unchanged.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.inflow
{
    public class SourceDefAttribute
    {
        private string _name;
        private EntityAttributeDataType _dataType;
        private bool _isRequired;

        public string Name { get { return _name; } set { _name = value; } }
        public EntityAttributeDataType DataType { get { return _dataType; } set { _dataType = value; } }
        public bool IsRequired { get { return _isRequired; } set { _isRequired = value; } }

        public SourceDefAttribute()
        {
        }

        public SourceDefAttribute(SourceDefAttribute sourceDefAttribute)
        {
            Name = sourceDefAttribute.Name;
            DataType = sourceDefAttribute.DataType;
            IsRequired = sourceDefAttribute.IsRequired;
        }
    }
}
