/*
 * Same members in the same order as ui.ActionContextType, but a distinct type, so converting
 * between them needs a cast.
 */
namespace alnevan.galnelio.ui.action
{
    public enum ContextType
    {
        List,
        Detail,
        Unknown
    }
}
