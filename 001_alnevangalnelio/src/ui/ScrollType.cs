/*
 * Scroll modes; None is 0 and the default, and the enum has no Flags attribute.
 */
namespace alnevan.galnelio.ui
{
    public enum ScrollType
    {
        None,
        Vertical,
        Horizontal,
        Both
    }
}
