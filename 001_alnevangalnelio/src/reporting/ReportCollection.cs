/*
 * Collection of report definitions whose stored entries are rebuilt through ReportBase.Create, so
 * each comes back as its concrete report class or null.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.reporting
{
    public class ReportCollection : PropertiedCollection<ReportBase>
    {
        public ReportCollection(string name) : base(name, ReportBase.Create)
        {
        }

        public ReportCollection(PropertyCollection properties) : base(properties, ReportBase.Create)
        {
        }
    }
}
