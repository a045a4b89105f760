/*
 * Abstract base for control behaviors, built either from a name or from a property collection
 * through the Propertied base.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.ui.behavior
{
    /// <summary>
    /// represents a control behavior
    /// </summary>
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
    }
}
