/*
 * Declares the items-field variant of CommunityStatus, created under the CommunityStatus name.
 * Unlike that class, it adds no StatusType setting.
 */
namespace alnevan.galnelio.hub.definition.visual;

using System.ComponentModel;
using alnevan.galnelio.property;

[Bindable(true)]
public class CommunityStatusItemsField : ItemsField<CommunityStatusItemsField>
{
    public CommunityStatusItemsField() : base(Names.CommunityStatus)
    {
    }

    public CommunityStatusItemsField(PropertyCollection properties) : base(properties)
    {
    }

    private static class Names
    {
        public const string CommunityStatus = nameof(CommunityStatus);
    }
}
