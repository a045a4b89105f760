/*
 * A collection of availability groups whose items are rebuilt by ReportAvailabilityGroup.Create.
 * One constructor takes a collection name, the other an existing PropertyCollection.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.reporting
{
    public class ReportAvailabilityGroupCollection : alnevan.galnelio.property.PropertiedCollection<ReportAvailabilityGroup>
    {
        public ReportAvailabilityGroupCollection(string collectionName)
            : base(collectionName, ReportAvailabilityGroup.Create)
        { }

        public ReportAvailabilityGroupCollection(PropertyCollection properties)
            : base(properties, ReportAvailabilityGroup.Create)
        { }
    }
}
