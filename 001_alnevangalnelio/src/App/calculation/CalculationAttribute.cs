/*
 * Holds one named, typed schema attribute for a calculator, with both values kept in its
 * PropertyCollection under "Name" and "DataType". Each setter writes its key and returns this, so
 * calls can be chained. DataType reads back as EntityAttributeDataType.Default when no value is
 * stored. The explicit IEntityDefAttribute members return the same stored values.
 */
using System.ComponentModel;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.app.calculation
{
    [Bindable(true)]
    public class CalculationAttribute : Propertied, IEntityDefAttribute
    {
        public CalculationAttribute() : base("Attribute")
        {
        }

        public CalculationAttribute(PropertyCollection properties) : base(properties)
        {
        }

        [Bindable(true)]
        public string Name()
        {
            return Properties.String("Name");
        }

        public CalculationAttribute Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        [Bindable(true)]
        public EntityAttributeDataType DataType()
        {
            return Properties.EnumOrDefault<EntityAttributeDataType>("DataType", EntityAttributeDataType.Default);
        }

        public CalculationAttribute DataType(EntityAttributeDataType dataType)
        {
            Properties.Enum("DataType", dataType);
            return this;
        }

        #region IEntityDefAttribute implemenetion

        string IEntityDefAttribute.Name => Name();

        EntityAttributeDataType IEntityDefAttribute.DataType => DataType();

        #endregion
    }
}
