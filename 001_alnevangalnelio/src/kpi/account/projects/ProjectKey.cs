/*
 * Identifies a project by a domain key string and a numeric id, both stored in a property
 * collection and reached through fluent getters and setters that return the same instance for
 * chaining.
 */
using alnevan.galnelio.property;
namespace alnevan.galnelio.kpi.account.projects
{
    public class ProjectKey : Propertied
    {
        public string DomainKey() { return Properties.String("DomainKey"); }
        public ProjectKey DomainKey(string domainKey) { Properties.String("DomainKey", domainKey); return this; }

        public long Id() { return Properties.Long("Id"); }
        public ProjectKey Id(long id) { Properties.Long("Id", id); return this; }

        public ProjectKey() : base("ProjectKey")
        {
        }

        public ProjectKey(PropertyCollection properties): base(properties)
        {
        }
    }
}
