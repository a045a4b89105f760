/*
 * Two error code kinds; Unknown is zero and the default.
 */
namespace alnevan.galnelio.hub.directive;

public enum AssertionErrorCodeType
{
    Unknown,

    EntityErrorCode
}
