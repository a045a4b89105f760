/*
 * Maps LegacyHubActor objects to and from XML by overriding the two hooks of LoaderBase, which is
 * given "Actor" and "Actors" on construction. Reading and writing use the same five keys, so each
 * value written by createXml has a matching read in createFromXml.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.definition.legacy
{
    public class LegacyHubActorLoader : LoaderBase<LegacyHubActor>
    {
        public LegacyHubActorLoader() : base("Actor", "Actors")
        {
        }

        protected override void createFromXml(XElement hubActorXml, LegacyHubActor hubActor)
        {
            hubActor.Role = hubActorXml.GetString("Role");
            hubActor.Group = hubActorXml.GetString("Group");
            hubActor.Name = hubActorXml.GetString("Name");
            // createXml writes Type as its ToString text, and this line turns that text back into
            // a value through EnumHelper<LegacyHubActorType>.Parse.
            hubActor.Type = EnumHelper<LegacyHubActorType>.Parse(hubActorXml.GetString("Type"));
            hubActor.Attribute = hubActorXml.GetString("Attribute");
        }

        protected override void createXml(LegacyHubActor hubActor, XElement hubActorXml)
        {
            hubActorXml.SetValue("Role", hubActor.Role);
            hubActorXml.SetValue("Group", hubActor.Group);
            hubActorXml.SetValue("Attribute", hubActor.Attribute);
            hubActorXml.SetValue("Name", hubActor.Name);
            hubActorXml.SetValue("Type", hubActor.Type.ToString());
        }
    }
}
