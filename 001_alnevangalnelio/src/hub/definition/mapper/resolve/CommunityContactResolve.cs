/*
 * Resolve kind with no settings of its own: the parameterless constructor names its node
 * CommunityContact and the other wraps loaded properties.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.mapper.resolve
{
    [Bindable(true)]
    public class CommunityContactResolve : Resolve
    {
        public CommunityContactResolve() : base(Names.CommunityContact)
        {
        }

        public CommunityContactResolve(PropertyCollection properties) : base(properties)
        {
        }

        internal static class Names
        {
            public const string CommunityContact = "CommunityContact";
        }
    }
}
