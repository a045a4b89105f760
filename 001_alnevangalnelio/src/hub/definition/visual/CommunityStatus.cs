/*
 * Defines a bindable community-status field with an optional StatusType setting.
 */
namespace alnevan.galnelio.hub.definition.visual;

using System.ComponentModel;
using alnevan.galnelio.property;

[Bindable(true)]
public class CommunityStatus : Field<CommunityStatus>
{
    public override string Type => nameof(CommunityStatus);

    [Bindable(true)]
    public StatusType? StatusType()
    {
        // Unlike the defaulted enum settings on the other visuals, this returns null when no
        // status type has been stored.
        return Properties.EnumOrNull<StatusType>(Names.StatusType);
    }

    /// <summary>
    /// Takes a non-nullable value, so this overload can set a status type but cannot clear one.
    /// </summary>
    public CommunityStatus StatusType(StatusType statusType)
    {
        Properties.Enum(Names.StatusType, statusType);

        return this;
    }

    public CommunityStatus() : base(Names.CommunityStatus)
    {
    }

    public CommunityStatus(PropertyCollection properties) : base(properties)
    {
    }

    private static class Names
    {
        public const string CommunityStatus = nameof(CommunityStatus);
        public const string StatusType = nameof(StatusType);
    }
}
