/*
 * Column kind selected by the "Data" element name, carrying only the shared ColumnDefinition
 * properties.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.cost.feature
{
    public class DataColumnDefinition : ColumnDefinition
    {
        public DataColumnDefinition() : base("Data")
        {
        }

        public DataColumnDefinition(PropertyCollection properties) : base(properties)
        {
        }
    }
}
