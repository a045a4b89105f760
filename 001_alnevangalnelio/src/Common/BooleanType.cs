/*
 * Three-state boolean; Default is zero, so an unset field reads as Default.
 */
namespace alnevan.galnelio.common
{
	public enum BooleanType
	{
		Default = 0, 
		True, 
		False, 
	}
}
