/*
 * Default is 0, so an unset value means Default, not Target.
 */
namespace alnevan.galnelio.ui.action
{
    public enum ProcessSourceType
    {
        Default,
        Target,
        Processor
    }
}
