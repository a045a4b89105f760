/*
 * Three table layouts; Any is zero, then StackOnly and TableOnly.
 */
namespace alnevan.galnelio.hub.definition.visual;

public enum TableLayout
{
    Any,

    StackOnly,

    TableOnly
}
