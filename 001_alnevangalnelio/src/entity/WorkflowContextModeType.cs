/*
 * Three workflow context modes; an unset field holds Default, zero.
 */
namespace alnevan.galnelio.entity
{
	public enum WorkflowContextModeType
	{
		Default,
		None,
		Include
	}
}
