/*
 * Exposes a data tag string and a method applying a DataTag.
 */
namespace alnevan.galnelio.hub.definition.visual;

public interface IDataTagged
{
    string DataTag();

    void ApplyDataTag(alnevan.galnelio.ui.DataTag dataTag);
}
