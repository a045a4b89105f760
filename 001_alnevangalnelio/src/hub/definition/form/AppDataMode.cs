/*
 * Lists three data modes; implicit values make Save zero, Pend one and Preview two.
 */
namespace alnevan.galnelio.hub.definition.form;

public enum AppDataMode
{
    Save,

    Pend,

    Preview
}
