/*
 * Describes a link with a From path and a nullable IncludeOnSendDisabled flag. Both are stored as
 * properties under the element name PortableViews, and From is exposed through IFromDataLink.
 */
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.datalink
{
    /// <summary>
    /// Invokes portable view wiring on all child portable views controls of the Datalink's target control (specified in the From Property).
    /// </summary>
    [Bindable(true)]
    public class PortableViewsDataLink : DataLink, IFromDataLink
    {
        private static class Names
        {
            public const string PortableViews = "PortableViews";
            public const string From = "From";
            public const string IncludeOnSendDisabled = "IncludeOnSendDisabled";
        }

        [Bindable(true)]
        [PathEditor]
        public string From() { return Properties.String(Names.From); }
        public PortableViewsDataLink From(string from) { Properties.String(Names.From, from); return this; }
        [Bindable(true)]
        public bool? IncludeOnSendDisabled() { return Properties.BoolOrDefault(Names.IncludeOnSendDisabled); }
        public PortableViewsDataLink IncludeOnSendDisabled(bool? includeOnSendDisabled) { Properties.Bool(Names.IncludeOnSendDisabled, includeOnSendDisabled); return this; }

        public PortableViewsDataLink()
            : base("PortableViews")
        {
        }

        public PortableViewsDataLink(alnevan.galnelio.property.PropertyCollection properties)
            : base(properties)
        {
        }
    }
}
