/*
 * Resolution by name or by index; Named is 0, so it is the default.
 */
namespace alnevan.galnelio.resolve
{
    public enum ResolvementType
    {
        Named, 
        Indexed
    }
}
