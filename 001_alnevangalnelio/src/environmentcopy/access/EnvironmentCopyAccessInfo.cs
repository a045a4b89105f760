using alnevan.galnelio.property;

namespace alnevan.galnelio.environmentcopy.access
{
    /// <summary>
    /// One environment copy access entry of a domain's access record (DomainAccess keeps them under
    /// "EnvironmentCopyAccessInfo"); its settings stay in the stored properties.
    /// </summary>
    public class EnvironmentCopyAccessInfo : Propertied
    {
        public EnvironmentCopyAccessInfo() : base("EnvironmentCopyAccessInfo")
        {
        }

        public EnvironmentCopyAccessInfo(PropertyCollection properties) : base(properties)
        {
        }
    }
}
