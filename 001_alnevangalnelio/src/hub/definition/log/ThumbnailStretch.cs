/*
 * Two stretch choices; Uniform is zero, UniformToFill is one.
 */
namespace alnevan.galnelio.hub.definition.log;

public enum ThumbnailStretch
{
    Uniform,

    UniformToFill
}
