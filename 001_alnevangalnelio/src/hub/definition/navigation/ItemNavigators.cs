/*
 * One navigator name, Thumbnail, equal to its identifier via nameof.
 */
namespace alnevan.galnelio.hub.definition.navigation;

public static class ItemNavigators
{
    public const string Thumbnail = nameof(Thumbnail);
}
