/*
 * Implementers report, through a read-only property, whether an attribute definition is required.
 */
namespace alnevan.galnelio.hub.definition.visual;

public interface IItemsDatatized
{
    bool RequireAttributeDef { get; }
}
