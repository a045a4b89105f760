/*
 * Plain data holder for a legacy hub actor: a type plus role, group, attribute and name strings,
 * each kept in a private field behind a get/set property. LegacyHubActorLoader fills these values
 * from XML and writes them back.
 */
namespace alnevan.galnelio.hub.definition.legacy
{
    public class LegacyHubActor
    {
        public LegacyHubActor()
        {
        }

        /// <summary>
        /// Copy constructor that takes over all five values from flowActor. flowActor must not be
        /// null, because its properties are read without a check.
        /// </summary>
        public LegacyHubActor(LegacyHubActor flowActor)
        {
            Role = flowActor.Role;
            Type = flowActor.Type;
            Name = flowActor.Name;
            Group = flowActor.Group;
            Attribute = flowActor.Attribute;
        }

        private LegacyHubActorType _type;
        private string _role;
        private string _group;
        private string _attribute;
        private string _name;

        public LegacyHubActorType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string Role
        {
            get { return _role; }
            set { _role = value; }
        }

        public string Group
        {
            get { return _group; }
            set { _group = value; }
        }

        public string Attribute
        {
            get { return _attribute; }
            set { _attribute = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

    }
}
