/*
 * Byte tags for the entity pack format; values repeat across nested classes, so a tag means
 * something only against the table being read.
 */
namespace alnevan.galnelio.hub.entity.pack;

public static class FieldStructure
{
    /// <summary>
    /// Current attribute tags run from Name at four down to Value at one, and 255 marks the end of
    /// an attribute.
    /// </summary>
    public static class Attribute
    {
        public const byte Name = 4;

        public const byte ChangeState = 3;

        public const byte Type = 2;

        public const byte Value = 1;

        public const byte EndOfAttribute = 255;
    }

    /// <summary>
    /// The old format reuses the same names in reversed order, so Name is one here but four above;
    /// decoding must know which layout applies.
    /// </summary>
    public static class AttributeOldFormat
    {
        public const byte Name = 1;

        public const byte ChangeState = 2;

        public const byte Type = 3;

        public const byte Value = 4;
    }

    /// <summary>
    /// Entity tags are distinct from 1 to 18, and EndOfEntity shares 255 with EndOfAttribute.
    /// </summary>
    public static class Entity
    {
        public const byte Id = 1;

        public const byte Instance = 2;

        public const byte InstanceId = 3;

        public const byte PartitionId = 4;

        public const byte DomainKey = 5;

        public const byte EntityDef = 6;

        public const byte Attributes = 7;

        public const byte ChangeState = 8;

        public const byte Filled = 9;

        public const byte HubPath = 10;

        public const byte LastRemoveInstance = 11;

        public const byte IndexKey = 12;

        public const byte TransformIdentifier = 13;

        public const byte InitialAccessLevel = 14;

        public const byte AccessLevel = 15;

        public const byte Cleared = 16;

        public const byte HasRestrictedChildren = 17;

        public const byte HadExplicitInitialValue = 18;

        public const byte EndOfEntity = 255;
    }

    public static class PackedEntity
    {
        public const byte Full = 1;

        public const byte Referenced = 2;
    }
}
