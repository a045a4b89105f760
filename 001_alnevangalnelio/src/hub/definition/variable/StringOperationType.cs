/*
 * Eight string operations numbered zero to seven; Length is the default.
 */
namespace alnevan.galnelio.hub.definition.variable;

public enum StringOperationType
{
    Length,

    Remove,

    Replace,

    Split,

    Substring,

    ToUpper,

    ToLower,

    Trim
}
