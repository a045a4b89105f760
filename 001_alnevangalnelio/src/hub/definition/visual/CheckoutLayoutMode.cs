/*
 * Two layout modes with explicit values: Default zero, Link one.
 */
namespace alnevan.galnelio.hub.definition.visual;

public enum CheckoutLayoutMode
{
    Default = 0,

    Link = 1
}
