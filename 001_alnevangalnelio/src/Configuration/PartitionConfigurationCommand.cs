/*
 * Archiving get and save commands, plus the key naming the partition they apply to.
 */
namespace alnevan.galnelio.configuration
{
	public enum PartitionConfigurationCommand
	{
        GetArchivingConfiguration,
        SaveArchivingConfiguration,
    }

    public static class PartitionConfigurationCommandParameter
    {
        public const string PartitionId = "PartitionId";
    }
}
