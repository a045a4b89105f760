/*
 * Data link that stores a From path and a nullable IncludeOnSendDisabled flag under a "References"
 * element and implements IFromDataLink.
 */
using System.ComponentModel;

using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.datalink
{
    [Bindable(true)]
    public class ReferencesDataLink
        : DataLink, IFromDataLink
    {

        [Bindable(true)]
        [PathEditor]
        public string From()
        {
            return Properties.String(Names.From);
        }

        public ReferencesDataLink From(string from)
        {
            Properties.String(Names.From, from);
            return this;
        }

        [Bindable(true)]
        public bool? IncludeOnSendDisabled()
        {
            return Properties.BoolOrDefault(Names.IncludeOnSendDisabled);
        }

        /// <summary>
        /// This takes bool?, so null is handed on to the stored flag.
        /// </summary>
        public ReferencesDataLink IncludeOnSendDisabled(bool? includeOnSendDisabled)
        {
            Properties.Bool(Names.IncludeOnSendDisabled, includeOnSendDisabled);
            return this;
        }

        private static class Names
        {
            /// <summary>
            /// "References" is the element name given to new instances; the other constants are
            /// property keys.
            /// </summary>
            public const string References = "References";

            public const string From = nameof(From);
            public const string IncludeOnSendDisabled = nameof(IncludeOnSendDisabled);
        }

        public ReferencesDataLink()
            : base(Names.References) { }

        public ReferencesDataLink(PropertyCollection properties)
            : base(properties) { }
    }
}
