/*
 * Extends IPropertied and exposes its data links as an ordered collection.
 */
namespace alnevan.galnelio.hub.definition.visual;

public interface IDataLinkContainer : alnevan.galnelio.property.IPropertied
{
    alnevan.galnelio.collection.IOrdered<alnevan.galnelio.hub.definition.datalink.DataLink> DataLinks();
}
