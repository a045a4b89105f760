/*
 * Holds ProjectKey items in a property-backed collection; both constructors pass the base the
 * private factory createProjectKey, which wraps each child property collection as a ProjectKey.
 */
using alnevan.galnelio.property;
namespace alnevan.galnelio.kpi.account.projects
{
    public class ProjectKeyCollection : PropertiedCollection<ProjectKey>
    {
        public ProjectKeyCollection(string name) : base(name, createProjectKey)
        {
        }

        public ProjectKeyCollection(PropertyCollection properties) : base(properties, createProjectKey)
        {
        }

        private static ProjectKey createProjectKey(PropertyCollection properties)
        {
            return new ProjectKey(properties);
        }
    }
}
