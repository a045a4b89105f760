/*
 * Three intake modes; Default is zero, then Domain and Transfer.
 */
namespace alnevan.galnelio.hub.definition.visual;

public enum IntakeMode
{
    Default,

    Domain,

    Transfer
}
