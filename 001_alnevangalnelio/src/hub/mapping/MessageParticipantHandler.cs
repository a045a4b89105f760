/*
 * MessageParticipantHandler matches source message participants to target entities during entity
 * mapping. findMappedEntity takes the first target that sameParticipant accepts. sameParticipant
 * reads each side's "Type" attribute. When both sides have the same known type, it compares the
 * key attribute for that type. Otherwise it falls back to comparing entity ids.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.messaging;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.mapping
{
    public class MessageParticipantHandler : EntityHandler
    {
        public MessageParticipantHandler(IMappingHandler next, Mapping mapping, EntityDefAttribute fromAttribute, EntityDefAttribute toAttribute, IRuntimeMappingContext mappingContext = null) : base(next, mapping, fromAttribute, toAttribute, mappingContext)
        {
        }

        /// <summary>
        /// nameof yields the identifier itself, so Email is the string "Email"; the attribute names
        /// are therefore tied to these constant names.
        /// </summary>
        private static class MessageParticipantEntityAttribute
        {

            public const string Email = nameof(Email);
            public const string CommunityContactKey = nameof(CommunityContactKey);
            public const string LocalContactKey = nameof(LocalContactKey);
            public const string GroupName = nameof(GroupName);

        }

        protected override EntityData findMappedEntity(EntityData fromEntity, IEnumerable<EntityData> toEntities)
        {
            // The first match in enumeration order wins. Null is returned when toEntities is empty
            // or nothing matches.
            return toEntities.FirstOrDefault(e => sameParticipant(fromEntity, e));
        }

        protected MessageParticipantType GetMessageParticipantType(EntityData entityData)
        {
            return EnumHelper<MessageParticipantType>.Parse(entityData.String("Type"));
        }

        protected bool sameParticipant(EntityData entityFrom, EntityData entityTo)
        {
            // A null on either side never matches.
            if (entityFrom == null || entityTo == null)
            {
                return false;
            }

            var fromType = GetMessageParticipantType(entityFrom);
            var toType = GetMessageParticipantType(entityTo);
            // With equal types, only the type's key decides the match. For example, two Group
            // participants whose GroupName is "Sales" match even if their ids differ.
            if (fromType == toType)
            {
                switch (fromType)
                {
                    case MessageParticipantType.EmailAddress:
                        {
                            // This is an ordinal, case-sensitive comparison. Two participants that
                            // both lack the key attribute compare as null == null and match.
                            return entityFrom.String(MessageParticipantEntityAttribute.Email) == entityTo.String(MessageParticipantEntityAttribute.Email);
                        }
                    case MessageParticipantType.CommunityContact:
                        {
                            return entityFrom.String(MessageParticipantEntityAttribute.CommunityContactKey) == entityTo.String(MessageParticipantEntityAttribute.CommunityContactKey);
                        }
                    case MessageParticipantType.Group:
                        {
                            return entityFrom.String(MessageParticipantEntityAttribute.GroupName) == entityTo.String(MessageParticipantEntityAttribute.GroupName);
                        }
                    case MessageParticipantType.LocalContact:
                        {
                            return entityFrom.String(MessageParticipantEntityAttribute.LocalContactKey) == entityTo.String(MessageParticipantEntityAttribute.LocalContactKey);
                        }
                }
            }

            // This is reached when the types differ, or when the shared type is not one of the
            // four handled cases.
            return entityFrom.Id() == entityTo.Id();
        }
    }
}
