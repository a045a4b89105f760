/*
 * Reports whether an element is required and its layout priority.
 */
namespace alnevan.galnelio.hub.definition.visual;

public interface IVisualElement
{
    bool IsRequired();

    LayoutPriority LayoutPriority();
}
