/*
 * Describes a compiled entity definition: its names, app and underlying definition, its
 * inheritance chain, its options, and queries over attributes and permissions.
 */
using alnevan.galnelio.option;
using alnevan.galnelio.permission;
using System.Collections.Generic;

namespace alnevan.galnelio.entity
{
    public interface ICompiledEntityDef
    {
        #region Properties...
        string AppName { get; }
        EntityDef Definition { get; }
        /// <summary>
        /// The hierarchy is a List and so keeps its order. InheritedEntityDefNames is a HashSet,
        /// which serves membership tests without order or duplicates.
        /// </summary>
        List<string> EntityDefHierarchy { get; }
        string EntityDefName { get; }
        HashSet<string> InheritedEntityDefNames { get; }
        bool IsPartition { get; }
        string Name { get; }
        OptionCollection Options { get; }
        EntityDefAttribute GetAttribute(string name);
        IEnumerable<string> GetAttributeNames();
        IEnumerable<EntityDefAttribute> GetAttributes();
        /// <summary>
        /// Overloads filter attributes either by attribute type or by data type.
        /// </summary>
        IEnumerable<EntityDefAttribute> GetAttributes(EntityAttributeType type);
        IEnumerable<EntityDefAttribute> GetAttributes(EntityAttributeDataType dataType);
        IEnumerable<IEnumerable<Permission>> GetPermissionsByOperations(PermissionOperation permissionOperation);
        bool HasAttribute(string name);
        bool HasAttributes(EntityAttributeDataType dataType);
        bool HasTokenizedText(string cultureCode);
        #endregion
    }
}
