/*
 * Default is 0 and comes before Top, so an unset value means Default.
 */
namespace alnevan.galnelio.ui
{
    public enum VerticalAlignment
    {
        Default,
        Top,
        Bottom,
        Center,
        Stretch
    }
}
