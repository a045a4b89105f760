/*
 * Four actor kinds; Default is zero and Attribute is three.
 */
namespace alnevan.galnelio.hub.definition.legacy;

public enum LegacyHubActorType
{
    Default,

    Role,

    Group,

    Attribute
}
