/*
 * Two sizing choices; Auto is zero and the default.
 */
namespace alnevan.galnelio.hub.definition.visual;

public enum HorizontalSizing
{
    Auto,

    Stretch
}
