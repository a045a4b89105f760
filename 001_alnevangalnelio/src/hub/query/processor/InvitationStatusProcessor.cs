/*
 * Processor named "InvitationStatus" that holds three string settings, each stored under its own
 * key and read back with no fallback default.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query.processor
{
    public class InvitationStatusProcessor : Processor
    {
        public static class Names
        {
            /// <summary>
            /// This constant is public because ProcessorCollection uses it as a switch case to
            /// rebuild this type.
            /// </summary>
            public const string InvitationStatusProcessor = "InvitationStatus";
            public const string Path = "Path";
            public const string ContactPath = "ContactPath";
            public const string Attribute = "Attribute";
        }

        public string Path()
        {
            // Unlike the contract processors, these getters supply no default of their own, so an
            // unset key reads as whatever Properties.String returns for it.
            return Properties.String(Names.Path);
        }

        public InvitationStatusProcessor Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        public string ContactPath()
        {
            return Properties.String(Names.ContactPath);
        }

        public InvitationStatusProcessor ContactPath(string contactPath)
        {
            Properties.String(Names.ContactPath, contactPath);
            return this;
        }

        public string Attribute()
        {
            return Properties.String(Names.Attribute);
        }

        public InvitationStatusProcessor Attribute(string attriute)
        {
            Properties.String(Names.Attribute, attriute);
            return this;
        }

        /// <summary>
        /// The parameterless constructor names the object "InvitationStatus", not
        /// "InvitationStatusProcessor".
        /// </summary>
        public InvitationStatusProcessor() : base(Names.InvitationStatusProcessor) { }
        public InvitationStatusProcessor(PropertyCollection properties): base(properties) { }
    }
}
