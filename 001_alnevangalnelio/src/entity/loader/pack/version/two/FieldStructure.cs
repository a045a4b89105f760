namespace alnevan.galnelio.entity.loader.pack.version.two
{
    /// <summary>
    /// Version two codes 1 to 12 match version one so shared fields read the same; codes 13 and up
    /// are new.
    /// </summary>
    public static class FieldStructure
    {
        public static class Entity
        {
            public const byte EntityDef = 1;
            public const byte EntityKey = 2;
            public const byte ClientId = 3;
            public const byte Label = 4;
            public const byte EntityDefLabel = 5;
            public const byte PartitionClientId = 6;
            public const byte ReferenceId = 7;
            public const byte EntityType = 8;
            public const byte SourceApp = 9;
            public const byte Attributes = 10;
            public const byte WorkflowContexts = 11;
            public const byte SearchResults = 12;
            /// <summary>
            /// Deleted is written only when true, so a missing field must read as false.
            /// </summary>
            public const byte Deleted = 13;                 //  [0 = false (field not serialized for perf) true = 1] default false
            public const byte HubPath = 14;                 //  Storing value in memory - empty if no Entity Hub context, AppName.EntityDefName if part of an Entity Hub. Should resolve .HubPath property przn EntityTracker
            public const byte TransformIdentifier = 15;     //  Transform identifier associated with this entity if part of an object tree - used in the client to support new interface - not used on server
            public const byte LastRemoveInstance = 16;      //	Represents the EntityInstanceID hash that the entity was last removed from - This should populated when the entity is first removed from the last remove instance.
                                                            //	What we need to know is where it was last removed so a restore can send it back to the right place when it's done being deleted (hot potatoing objects around the current implementation is no good)
            public const byte AccessLevel = 17;
            /// <summary>
            /// Codes 17 to 19 extend the entity; 255 still marks the end.
            /// </summary>
            public const byte InitialAccessLevel = 18;
            public const byte HasRestrictedChildren = 19;   //Use Only for states serialization
            public const byte EndOfEntity = 255;
        }

        public static class EntityAttribute
        {
            public const byte Name = 1;
            public const byte DataType = 2;
            public const byte DataState = 3;
            public const byte ReferenceType = 4;
            public const byte DefaultMode = 5;
            public const byte Operation = 6;
            public const byte Value = 7;
            public const byte DataInputSource = 8;
            public const byte EndOfAttribute = 255;
        }

        public static class EntityKey
        {
            public const byte Instance = 1;
            public const byte InstanceId = 2;
            public const byte PartitionId = 3;
            public const byte Id = 4;
            public const byte DomainKey = 5;
            public const byte CommunityKey = 6;
            public const byte EndOfEntityKey = 255;
        }

        public static class EntitySet
        {
            public const byte DataSourceName = 1;
            public const byte PartitionName = 2;
            public const byte Page = 3;
            public const byte PageSize = 4;
            public const byte PageRecords = 5;
            public const byte TotalRecords = 6;
            public const byte Entities = 7;
            public const byte Removed = 8;
            public const byte ExecutionTimestamp = 9;
            public const byte EndOfEntitySet = 255;
        }

        public static class PackedEntity
        {
            public const byte Full = 1;
            public const byte Referenced = 2;
        }
    }
}
