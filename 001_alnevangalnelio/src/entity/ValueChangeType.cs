/*
 * Three kinds of value change; default(ValueChangeType) is Added, value zero.
 */
namespace alnevan.galnelio.entity
{
	public enum ValueChangeType
	{
		Added,
		Removed,
		Cleared
	}
}
