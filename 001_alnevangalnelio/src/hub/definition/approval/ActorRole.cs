/*
 * Describes a single actor role as a named property bag: a label and an actor path, both stored as
 * string properties under the root name "ActorRole". Each setter returns the same instance so
 * calls can be chained.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.approval
{
    public class ActorRole : Propertied
    {
        /// <summary>
        /// These keys are the property names under which the label and actor path are read and
        /// written.
        /// </summary>
        internal static class Names
        {

            public const string AttributeRole = "ActorRole";
            public const string Actor = "Actor";
            public const string Label = "Label";

        }

        public string Label() => Properties.String(Names.Label);

        public ActorRole Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public string Actor() => Properties.String(Names.Actor);

        public ActorRole Actor(string path)
        {
            Properties.String(Names.Actor, path);
            return this;
        }

        public ActorRole() : base(Names.AttributeRole)
        {
        }

        public ActorRole(PropertyCollection properties) : base(properties)
        {
        }
    }
}
