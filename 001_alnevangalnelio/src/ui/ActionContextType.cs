/*
 * List, Detail or Unknown; List is 0, so an unset value means List.
 */
namespace alnevan.galnelio.ui
{
    public enum ActionContextType
    {
        List,
        Detail,
        Unknown
    }
}
