/*
 * Contracts for attribute lookup, where a metadata provider returns a per-definition provider by
 * name that both enumerates attributes and resolves a path to one.
 */
using System.Collections.Generic;


namespace alnevan.galnelio.entity
{
    public interface IEntityDefAttribute
    {
        #region Properties...
        string Name { get; }

        EntityAttributeDataType DataType { get; }
        #endregion
    }

    public interface IEntityDefAttributeProvider : IEnumerable<IEntityDefAttribute>
    {
        IEntityDefAttribute Resolve(string path);
    }

    public interface IEntityDefMetadataProvider
    {
        IEntityDefAttributeProvider GetEntityDef(string entityDefName);
    }
}
