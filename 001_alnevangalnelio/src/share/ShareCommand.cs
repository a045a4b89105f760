/*
 * Share commands numbered explicitly from None = 0 to UpdateInboundShare = 11, so each member
 * keeps its number even if the list is reordered.
 */
namespace alnevan.galnelio.share
{
    public enum ShareCommand
    {
        None = 0,
        Save = 1,
        StartShare = 2,
        GetAppListsFromShares = 3,
        GetShare = 4,
        RemoveShare = 5,
        UpdateShare = 6,
        GetDefaultPartitionIdForShareInviteTask = 7,
        GetSharingConfiguration = 8,
        CurrentDomainUserHasLicenseForShare = 9,
        ResolveAppListForEntity = 10,
        UpdateInboundShare = 11
    }
}
