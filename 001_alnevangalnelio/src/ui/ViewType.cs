/*
 * View kinds; Dynamic is 0, so an unset value means Dynamic, not Static.
 */
namespace alnevan.galnelio.ui
{
    public enum ViewType
    {
		Dynamic,
		Static,
		WorkflowForm,
        Reference
	}
}
