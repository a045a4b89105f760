/*
 * Defines the one-byte field tags for version one of the binary pack format, with one nested class
 * per packed structure. Each value is a System.Byte, so it lies between 0 and 255, and every
 * structure except PackedEntity reserves 255 as its end marker. Tag numbers are scoped to their
 * nested class, so 1 means EntityDef inside Entity but Name inside EntityAttribute.
 */
using System;

namespace alnevan.galnelio.entity.loader.pack.version.one
{
    public static class FieldStructure
    {
        public static class CurrencyConfiguration
        {
            public const Byte AppName = 1;
            public const Byte CountryLabel = 2;
            public const Byte CultureCode = 3;
            public const Byte CurrencyLabel = 4;
            public const Byte DisplayGroupSeperator = 5;
            public const Byte DisplaySymbol = 6;
            public const Byte DisplayType = 7;
            public const Byte EntityDefName = 8;
            public const Byte EntityDefAttributeName = 9;
            public const Byte EntityInstanceId = 10;
            public const Byte ISOMinorUnit = 11;
            public const Byte ISONumericCode = 12;
            public const Byte Precision = 13;
            public const Byte Scale = 14;
            public const Byte Symbol = 15;
            public const Byte Type = 16;
            public const Byte TypeLabel = 17;
            public const Byte Key = 18;
            /// <summary>
            /// 255 is the highest Byte value, so no field tag below it can collide with the end
            /// marker.
            /// </summary>
            public const Byte EndOfCurrencyConfiguration = 255;
        }

        public static class CurrencyValue
        {
            public const Byte Amount = 1;
            public const Byte FxId = 2;
            public const Byte Configuration = 3;
            public const Byte EndOfCurrencyValue = 255;
        }

        public static class Entity
        {
            /// <summary>
            /// The version two Entity keeps tags 1 to 12 with the same numbers and adds more from
            /// 13 upward.
            /// </summary>
            public const Byte EntityDef = 1;
            public const Byte EntityKey = 2;
            public const Byte ClientId = 3;
            public const Byte Label = 4;
            public const Byte EntityDefLabel = 5;
            public const Byte PartitionClientId = 6;
            public const Byte ReferenceId = 7;
            public const Byte EntityType = 8;
            public const Byte SourceApp = 9;
            public const Byte Attributes = 10;
            public const Byte WorkflowContexts = 11;
            public const Byte SearchResults = 12;
            public const Byte EndOfEntity = 255;
        }

        public static class EntityAttribute
        {
            /// <summary>
            /// EntityAttribute, EntityKey and EntitySet have the same tags and values in version
            /// two.
            /// </summary>
            public const Byte Name = 1;
            public const Byte DataType = 2;
            public const Byte DataState = 3;
            public const Byte ReferenceType = 4;
            public const Byte DefaultMode = 5;
            public const Byte Operation = 6;
            public const Byte Value = 7;
            public const Byte DataInputSource = 8;
            public const Byte EndOfAttribute = 255;
        }

        public static class EntityKey
        {
            public const Byte Instance = 1;
            public const Byte InstanceId = 2;
            public const Byte PartitionId = 3;
            public const Byte Id = 4;
            public const Byte DomainKey = 5;
            public const Byte CommunityKey = 6;
            public const Byte EndOfEntityKey = 255;
        }

        public static class EntitySet
        {
            public const Byte DataSourceName = 1;
            public const Byte PartitionName = 2;
            public const Byte Page = 3;
            public const Byte PageSize = 4;
            public const Byte PageRecords = 5;
            public const Byte TotalRecords = 6;
            public const Byte Entities = 7;
            public const Byte Removed = 8;
            public const Byte ExecutionTimestamp = 9;
            public const Byte EndOfEntitySet = 255;
        }

        public static class NumberConfiguration
        {
            /// <summary>
            /// NumberConfiguration keeps CurrencyConfiguration's numbers for the fields both
            /// classes share, such as Precision at 13 and Key at 18. CultureCode is the exception:
            /// it is 2 here and 3 in CurrencyConfiguration. Numbers such as 3, 4, 6 and 7 are
            /// unused in this class.
            /// </summary>
            public const Byte AppName = 1;
            public const Byte CultureCode = 2;
            public const Byte DisplayGroupSeperator = 5;
            public const Byte EntityDefName = 8;
            public const Byte EntityDefAttributeName = 9;
            public const Byte EntityInstanceId = 10;
            public const Byte Precision = 13;
            public const Byte Scale = 14;
            public const Byte Type = 16;
            public const Byte Key = 18;
            public const Byte EndOfNumberConfiguration = 255;
        }

        public static class NumberValue
        {
            /// <summary>
            /// NumberValue and CurrencyValue both pair a value tag with a Configuration tag, but
            /// Configuration is 2 here and 3 in CurrencyValue, where FxId takes 2.
            /// </summary>
            public const Byte Number = 1;
            public const Byte Configuration = 2;
            public const Byte EndOfNumberValue = 255;
        }

        public static class PackedEntity
        {
            /// <summary>
            /// PackedEntity has no end marker; its two values tell a full entity from a referenced
            /// one.
            /// </summary>
            public const Byte Full = 1;
            public const Byte Referenced = 2;
        }
    }
}
