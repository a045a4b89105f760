/*
 * Implementers expose a single label string through Label.
 */
namespace alnevan.galnelio.hub.definition.visual;

public interface ILabeled
{
    string Label();
}
