/*
 * Get, save and remove commands for attribute group configuration, from zero.
 */
namespace alnevan.galnelio.configuration
{
	public enum AttributeGroupCommand
	{
		GetAttributeGroupConfiguration,
		SaveAttributeGroupConfiguration, 
		RemoveAttributeGroupConfiguration,
	}
}
