/*
 * Three path kinds; Default is zero, then Attribute and BuiltIn.
 */
namespace alnevan.galnelio.hub.definition.visual;

public enum DocumentsComponentFieldPathType
{
    Default,

    Attribute,

    BuiltIn
}
