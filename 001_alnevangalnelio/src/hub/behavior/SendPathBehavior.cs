/*
 * A send behavior holding one path string under the "Path" key, registered as "SendPath" so the
 * send factory in Behaviors can rebuild it from stored properties.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.behavior
{
    public class SendPathBehavior : SendBehavior<SendPathBehavior>
    {
        public static class Names
        {
            public const string SendPath = "SendPath";
        }

        public SendPathBehavior() : base(Names.SendPath) { }
        public SendPathBehavior(PropertyCollection properties) : base(properties) { }

        public string Path() => Properties.String("Path");
        public SendPathBehavior Path(string path)
        {
            Properties.String("Path", path);
            return this;
        }
    }
}
