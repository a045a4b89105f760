/*
 * Where configuration is stored; Entity is zero, hence the default.
 */
namespace alnevan.galnelio.configuration
{
	public enum ConfigurationStorageType
	{
		Entity,
		Table,
	}
}
