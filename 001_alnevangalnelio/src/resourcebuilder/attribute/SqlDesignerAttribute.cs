/*
 * A concrete DesignerAttribute that stores one property name. It inherits the base's class-only,
 * single-use AttributeUsage.
 */
namespace alnevan.galnelio.resourcebuilder.attribute
{
    public sealed class SqlDesignerAttribute : DesignerAttribute
    {
        public SqlDesignerAttribute(string sqlProperty)
        {
            SqlProperty = sqlProperty;
        }

        public string SqlProperty { get; private set; }

    }
}
