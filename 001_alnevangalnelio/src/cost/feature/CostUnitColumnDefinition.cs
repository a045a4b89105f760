/*
 * Column kind selected by the "CostUnit" element name; it adds nothing beyond the shared
 * ColumnDefinition properties.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.cost.feature
{
    public class CostUnitColumnDefinition : ColumnDefinition
    {
        public CostUnitColumnDefinition() : base("CostUnit")
        {
        }

        public CostUnitColumnDefinition(PropertyCollection properties) : base(properties)
        {
        }


    }
}
