/*
 * Seven currency kinds; Document is zero, while None is five.
 */
namespace alnevan.galnelio.hub.definition.visual;

public enum CurrencyType
{
    Document,

    Display,

    Project,

    Domain,

    Summary,

    None,

    Currency
}
