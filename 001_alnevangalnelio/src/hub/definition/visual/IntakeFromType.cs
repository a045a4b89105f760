/*
 * Three intake sources; Default is zero, then DocumentSource and Import.
 */
namespace alnevan.galnelio.hub.definition.visual;

public enum IntakeFromType
{
    Default,

    DocumentSource,

    Import
}
