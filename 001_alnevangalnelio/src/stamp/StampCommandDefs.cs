/*
 * Stamp commands, with None at 0 as the default, and three parameter name strings whose text
 * equals their member names.
 */
namespace alnevan.galnelio.stamp
{
    public enum StampCommand
    {
       None,
       GetSignatureStampForPin
    }

    public static class StampCommandParam
    {
        public const string PIN = @"PIN";
        public const string PartitionId = @"PartitionId";
        public const string IsHub = @"IsHub";
    }
}
