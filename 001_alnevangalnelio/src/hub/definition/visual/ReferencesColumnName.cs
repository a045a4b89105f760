/*
 * Four column names; Description is zero and SizeInBytes is three.
 */
namespace alnevan.galnelio.hub.definition.visual;

public enum ReferencesColumnName
{
    Description,

    IsCurrent,

    PageCount,

    SizeInBytes
}
