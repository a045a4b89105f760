/*
 * Exposes Label, a nullable To, FromPath and a validation-disable flag.
 */
namespace alnevan.galnelio.hub.definition.visual.items;

public interface IAddItemAction
{
    string Label();

    string? To();

    string FromPath();

    bool DisableEntityDefValidation();
}
