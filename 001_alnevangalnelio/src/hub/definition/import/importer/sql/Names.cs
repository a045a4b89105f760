/*
 * Two nameof constants whose values equal their identifiers, SQLImporter and Type.
 */
namespace alnevan.galnelio.hub.definition.import.importer.sql;

public static class Names
{
    public const string SQLImporter = nameof(SQLImporter);

    public const string Type = nameof(Type);
}
