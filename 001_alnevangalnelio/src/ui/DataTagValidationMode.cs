/*
 * Default is 0 and None is last (3), so an unset value is Default, not None.
 */
namespace alnevan.galnelio.ui
{
    public enum DataTagValidationMode
    {
        Default,
        New,
        Modified,
        None
    }
}
