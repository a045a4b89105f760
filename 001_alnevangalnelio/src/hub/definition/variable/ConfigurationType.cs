/*
 * Two configuration kinds; Default is zero, EntityDef is one.
 */
namespace alnevan.galnelio.hub.definition.variable;

public enum ConfigurationType
{
    Default,

    EntityDef
}
