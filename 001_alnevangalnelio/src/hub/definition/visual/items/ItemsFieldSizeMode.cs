/*
 * Three size modes; Auto is zero, SizeToContent one, SizeToHeader two.
 */
namespace alnevan.galnelio.hub.definition.visual.items;

public enum ItemsFieldSizeMode
{
    Auto,

    SizeToContent,

    SizeToHeader
}
