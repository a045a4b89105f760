/*
 * A behavior with no values of its own, created under the name AutoRevision, which Behavior.Create
 * maps back to this type.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.form.behavior
{
    [Bindable(true)]
    public class AutoRevision : Behavior
    {
        public AutoRevision()
            : base("AutoRevision")
        {
        }

        public AutoRevision(PropertyCollection properties)
            : base(properties)
        {
        }
    }
}
