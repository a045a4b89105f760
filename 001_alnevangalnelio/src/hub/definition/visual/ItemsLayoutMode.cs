/*
 * Two layout modes; List is zero, Panel is one.
 */
namespace alnevan.galnelio.hub.definition.visual;

public enum ItemsLayoutMode
{
    List,

    Panel
}
