/*
 * Two lookup layouts; DropDown is zero and so the default.
 */
namespace alnevan.galnelio.hub.definition.visual;

public enum LookupLayoutMode
{
    DropDown,

    RadioButton
}
