/*
 * Three document sources; File is zero and the default.
 */
namespace alnevan.galnelio.hub.definition.visual;

public enum DocumentSourceType
{
    File,

    DomainEntity,

    ExternalEntity
}
