/*
 * Three importer kinds; Default is zero, so unset values select it.
 */
namespace alnevan.galnelio.hub.definition.import.importer;

public enum ImporterType
{
    Default,

    DynamicLookupListValues,

    CustomActivityImporter
}
