using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.hub.context
{
    /// <summary>
    /// Supplies entity data to directives, such as the defaulted record a New directive starts from.
    /// </summary>
    public interface IDataProvider
    {
        EntityData GetDefaultEntityData(string entityDef);
    }
}
