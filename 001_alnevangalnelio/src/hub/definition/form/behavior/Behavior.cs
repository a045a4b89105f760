/*
 * Base type for form behaviors. Create turns a stored entry into the matching subclass by its
 * property name and returns null for any name other than AutoRevision.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.form.behavior
{
    public abstract class Behavior : Propertied
    {
        public Behavior(string name)
            : base(name)
        {
        }

        public Behavior(PropertyCollection properties)
            : base(properties)
        {
        }

        internal static Behavior Create(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "AutoRevision": return new AutoRevision(properties);
            }
            return null;
        }
    }
}
