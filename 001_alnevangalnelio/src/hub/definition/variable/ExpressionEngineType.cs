/*
 * Three engine kinds; Default is zero, then Optimized and Scientific.
 */
namespace alnevan.galnelio.hub.definition.variable;

public enum ExpressionEngineType
{
    Default,

    Optimized,

    Scientific
}
