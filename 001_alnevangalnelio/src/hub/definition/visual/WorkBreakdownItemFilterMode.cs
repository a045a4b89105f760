/*
 * Two filter modes; Any is zero, AtOrBelow is one.
 */
namespace alnevan.galnelio.hub.definition.visual;

public enum WorkBreakdownItemFilterMode
{
    Any,

    AtOrBelow
}
