/*
 * Holds string constants that name the attributes of asset records, in four static classes split
 * by record kind: attribute definitions, assets, project classes and asset types. Each constant's
 * value equals its own member name, so the constants can serve as lookup keys without repeating
 * string literals.
 */
using System;

namespace alnevan.galnelio.AlnevanAssets
{
    public static class AlnevanAssetAttributeAttributeNames
    {
        public const string AttributeDefinitionId = @"AttributeDefinitionId";
        public const string Name = @"Name";
        public const string CobieName = @"CobieName";
        public const string Label = @"Label";
        public const string DataType = @"DataType";
        public const string LinkedEntityDef = @"LinkedEntityDef";
        public const string LookupListName = @"LookupListName";
        public const string LookupListLabel = @"LookupListLabel";
    }

    public static class AlnevanAssetAttributeNames
    {
        public const string Name = @"Name";
        public const string Description = @"Description";
        public const string Type = @"Type";
        public const string Class = @"Class";
        public const string Project = @"Project";
    }

    /// <summary>
    /// The class and the two attribute-list keys sit beside two metadata keys, one for the type
    /// dynamic entity definition and one for the asset dynamic entity definition.
    /// </summary>
    public static class AlnevanAssetClassesProjectAttributeNames
    {
        public const string Class = @"Class";
        public const string AssetAttributes = @"AssetAttributes";
        public const string TypeAttributes = @"TypeAttributes";
        public const string TypeDynamicEntityDefMetaData = @"TypeDynamicEntityDefMetaData";
        public const string AssetDynamicEntityDefMetaData = @"AssetDynamicEntityDefMetaData";
    }

    /// <summary>
    /// Name, Description, Project and Class carry the same strings as in
    /// AlnevanAssetAttributeNames, so keys taken from either class compare equal.
    /// </summary>
    public static class AlnevanAssetTypeAttributeNames
    {
        public const string Name = @"Name";
        public const string Description = @"Description";
        public const string Project = @"Project";
        public const string Class = @"Class";
    }
}
