/*
 * Two numeric XML layouts; the zero value, and so the default, is ValueAsAttribute.
 */
namespace alnevan.galnelio.entity.data
{
    public enum NumberXmlOption
    {
        ValueAsAttribute,
        ValueAsElement
    }
}
