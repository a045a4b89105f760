/*
 * Three tag kinds with explicit values zero, one and two.
 */
namespace alnevan.galnelio.hub.definition.visual;

public enum TagKind
{
    Location = 0,

    AssetType = 1,

    Asset = 2
}
