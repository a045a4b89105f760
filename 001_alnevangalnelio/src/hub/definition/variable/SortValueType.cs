/*
 * Two sort value kinds; String is zero, Number is one.
 */
namespace alnevan.galnelio.hub.definition.variable;

public enum SortValueType
{
    String,

    Number
}
