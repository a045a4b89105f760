/*
 * Two SQL importer kinds; Default is zero, SQLite is one.
 */
namespace alnevan.galnelio.hub.definition.import.importer.sql;

public enum SQLImporterType
{
    Default,

    SQLite
}
