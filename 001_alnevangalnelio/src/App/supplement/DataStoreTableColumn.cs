/*
 * Abstract column entry mapping an attribute name to a data type. Create returns an
 * AddDataStoreTableColumn for entries named "Add" and null for every other name.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.app.supplement
{
    public abstract class DataStoreTableColumn : Propertied {
        class Names { public const string Columns = "Columns"; }

        public string AttributeName() {
            return Properties.String("AttributeName");
        }

        public DataStoreTableColumn AttributeName(string attributeName) {
            Properties.String("AttributeName", attributeName);
            return this;
        }

        public EntityAttributeDataType? DataType() {
            // Reads the type back as a nullable EntityAttributeDataType, while the setter stores
            // whatever string it is given, so the string is only interpreted on read.
            return Properties.EnumOrNull<EntityAttributeDataType>("DataType");
        }

        public DataStoreTableColumn DataType(string dataType) {
            Properties.String("DataType", dataType);
            return this;
        }

        #region Constructors

        public DataStoreTableColumn(string name) : base(name) {
        }

        public DataStoreTableColumn(PropertyCollection properties) : base(properties) {
        }

        #endregion

        #region Create

        public static DataStoreTableColumn Create(PropertyCollection properties) {
            if (properties.PropertyName == ConstantNames.Add) return new AddDataStoreTableColumn(properties);
            return null;
        }

        #endregion
    }
}
