/*
 * Implementers expose one string through the parameterless DependentPath method.
 */
namespace alnevan.galnelio.hub.definition.visual;

public interface IDependent
{
    string DependentPath();
}
