/*
 * A named, labelled group record with a numeric Id and PartitionId. All four values are kept in
 * its property collection behind getter and fluent-setter pairs.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.reporting
{
    public class ReportAvailabilityGroup : Propertied
    {
        public ReportAvailabilityGroup()
            : base("ReportAvailabilityGroup")
        { }

        public ReportAvailabilityGroup(PropertyCollection properties)
            : base(properties)
        { }

        /// <summary>
        /// Hides the base Create so that ReportAvailabilityGroupCollection can pass a factory that
        /// always yields this type.
        /// </summary>
        public static new ReportAvailabilityGroup Create(PropertyCollection properties)
        {
            return new ReportAvailabilityGroup(properties);
        }

        public long Id()
        {
            // An Id that was never stored reads as 0 through the supplied default.
            return Properties.LongOrDefault("Id", 0).Value;
        }

        public ReportAvailabilityGroup Id(long id)
        {
            Properties.Long("Id", id);
            return this;
        }

        public long PartitionId()
        {
            // PartitionId likewise reads as 0 when it was never stored.
            return Properties.LongOrDefault("PartitionId", 0).Value;
        }

        public ReportAvailabilityGroup PartitionId(long partitionId)
        {
            Properties.Long("PartitionId", partitionId);
            return this;
        }

        public string Name()
        {
            return Properties.String("Name");
        }

        public ReportAvailabilityGroup Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        public string Label()
        {
            return Properties.String("Label");
        }

        public ReportAvailabilityGroup Label(string label)
        {
            Properties.String("Label", label);
            return this;
        }
    }
}
