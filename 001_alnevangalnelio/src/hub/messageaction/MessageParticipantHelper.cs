/*
 * Converts message participants between three shapes: the messaging MessageParticipant object, hub
 * EntityData with unprefixed attribute names, and the alnevan_MessageParticipant Entity with
 * prefixed names. Contact entities, contact entity data and groups become participant entities
 * with a fixed Type, their domain key and a ClientId made of the type name, a hyphen and a label.
 * GenerateMessageParticipant and CreateMessageParticipantEntityData convert between EntityData and
 * MessageParticipant, copying only fields that are present or non-empty, and the collection
 * overloads apply them to each item. ExpandMessageParticipantGroup rebuilds a participant from
 * entity data, asks a new MessagingController to expand it, and passes the expanded entries to a
 * callback.
 */
using alnevan.galnelio.messaging;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.messaging.loader;
using alnevan.galnelio.session;
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.email;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.threading;
using alnevan.galnelio.utility;
using alnevan.galnelio.group;

namespace alnevan.galnelio.hub.messageaction
{
    public static class MessageParticipantHelper
    {

        /// <summary>
        /// Builds a LocalContact participant from a contact Entity. Label, ShortLabel and
        /// ContactCompanyLabel all take the contact's ContactCompanyLabel, while the ClientId uses
        /// the contact's ShortLabel; for example, ShortLabel "ab" gives ClientId "LocalContact-ab".
        /// Email is stored as ShortText, and every other attribute is stored as Text.
        /// </summary>
        public static Entity CreateMessageParticipantEntityFromContactEntity(Entity localContactEntity)
        {

            Entity messageParticipantEntity = new Entity
            {
                EntityDef = "alnevan_MessageManager.alnevan_MessageParticipant"
            };
            messageParticipantEntity.AddAttribute("alnevan_MessageParticipant.DomainKey", EntityAttributeDataType.Text, localContactEntity.Key.DomainKey);
            messageParticipantEntity.AddAttribute("alnevan_MessageParticipant.Type", EntityAttributeDataType.Text, MessageParticipantType.LocalContact.ToString());
            messageParticipantEntity.AddAttribute("alnevan_MessageParticipant.ContactCompanyLabel", EntityAttributeDataType.Text, localContactEntity.GetValueText("alnevan_Contact.ContactCompanyLabel"));
            messageParticipantEntity.AddAttribute("alnevan_MessageParticipant.Email", EntityAttributeDataType.ShortText, localContactEntity.GetValueText("alnevan_Contact.EmailAddress"));
            messageParticipantEntity.AddAttribute("alnevan_MessageParticipant.Label", EntityAttributeDataType.Text, localContactEntity.GetValueText("alnevan_Contact.ContactCompanyLabel"));
            messageParticipantEntity.AddAttribute("alnevan_MessageParticipant.ShortLabel", EntityAttributeDataType.Text, localContactEntity.GetValueText("alnevan_Contact.ContactCompanyLabel"));
            messageParticipantEntity.AddAttribute("alnevan_MessageParticipant.LocalContactKey", EntityAttributeDataType.Text, localContactEntity.Key.ToString());
            // The Contact reference is a fresh Entity built from only the def and key, so it
            // carries none of the source contact's attribute values.
            var localContactEntityNoAliases = new Entity(localContactEntity.EntityDef, localContactEntity.Key);
            messageParticipantEntity.SetValueEntity("alnevan_MessageParticipant.Contact", localContactEntityNoAliases);
            messageParticipantEntity.ClientId = MessageParticipantType.LocalContact.ToString() + "-" + localContactEntity.GetValueText("alnevan_Contact.ShortLabel");
            return messageParticipantEntity;
        }

        /// <summary>
        /// Produces the same shape as the Entity overload, but reads unprefixed attribute names
        /// from EntityData. It builds one EntityKey from the data, and both LocalContactKey (as
        /// text) and the Contact reference use that key.
        /// </summary>
        public static Entity CreateMessageParticipantEntityFromContactEntityData(EntityData localContact)
        {

            Entity messageParticipantEntity = new Entity
            {
                EntityDef = "alnevan_MessageManager.alnevan_MessageParticipant"
            };
            messageParticipantEntity.AddAttribute("alnevan_MessageParticipant.DomainKey", EntityAttributeDataType.Text, localContact.DomainKey());
            messageParticipantEntity.AddAttribute("alnevan_MessageParticipant.Type", EntityAttributeDataType.Text, MessageParticipantType.LocalContact.ToString());
            messageParticipantEntity.AddAttribute("alnevan_MessageParticipant.ContactCompanyLabel", EntityAttributeDataType.Text, localContact.String("ContactCompanyLabel"));
            messageParticipantEntity.AddAttribute("alnevan_MessageParticipant.Email", EntityAttributeDataType.ShortText, localContact.String("EmailAddress"));
            messageParticipantEntity.AddAttribute("alnevan_MessageParticipant.Label", EntityAttributeDataType.Text, localContact.String("ContactCompanyLabel"));
            messageParticipantEntity.AddAttribute("alnevan_MessageParticipant.ShortLabel", EntityAttributeDataType.Text, localContact.String("ContactCompanyLabel"));
            // The key is built from the contact data itself, so LocalContactKey and the Contact
            // reference always agree.
            EntityKey localContactEntityNoAliasesKey = new EntityKey(localContact);
            messageParticipantEntity.AddAttribute("alnevan_MessageParticipant.LocalContactKey", EntityAttributeDataType.Text, localContactEntityNoAliasesKey.ToString());
            var localContactEntityNoAliases = new Entity(localContact.EntityDef(), localContactEntityNoAliasesKey);
            messageParticipantEntity.SetValueEntity("alnevan_MessageParticipant.Contact", localContactEntityNoAliases);
            messageParticipantEntity.ClientId = MessageParticipantType.LocalContact.ToString() + "-" + localContact.String("ShortLabel");
            return messageParticipantEntity;
        }

        /// <summary>
        /// Reads a MessageParticipant back from participant EntityData; this is the counterpart of
        /// CreateMessageParticipantEntityData.
        /// </summary>
        public static MessageParticipant GenerateMessageParticipant(EntityData participantData)
        {
            MessageParticipant messageParticipant = new MessageParticipant();

            // EmailAddress is passed to EnumHelper as the fallback type for the Type text.
            messageParticipant.ParticipantType = EnumHelper<MessageParticipantType>.Parse(
                participantData.String("Type"),
                MessageParticipantType.EmailAddress);

            // Each field is copied only when its attribute exists; properties whose attribute is
            // absent keep whatever the MessageParticipant constructor gave them.
            if (participantData.HasAttribute("GroupName"))
            {
                messageParticipant.GroupName = participantData.String("GroupName");
            }

            if (participantData.HasAttribute("GroupId"))
            {
                // Integer ids use 0 as the default when the stored value cannot be read as an
                // integer.
                messageParticipant.GroupId = participantData.IntegerOrDefault("GroupId", 0L);
            }

            if (participantData.HasAttribute("GroupPartitionId"))
            {
                messageParticipant.GroupPartitionId = participantData.IntegerOrDefault("GroupPartitionId", 0L);
            }

            if (participantData.HasAttribute("Label"))
            {
                messageParticipant.Label = participantData.String("Label");
            }

            // Email is the only field that also requires a non-empty value, because it is wrapped
            // in an EmailAddress.
            if (participantData.HasAttribute("Email") && !String.IsNullOrEmpty(participantData.String("Email")))
            {
                messageParticipant.EmailAddress = new EmailAddress(participantData.String("Email"));
            }

            if (participantData.HasAttribute("FirstName"))
            {
                messageParticipant.FirstName = participantData.String("FirstName");
            }

            if (participantData.HasAttribute("LastName"))
            {
                messageParticipant.LastName = participantData.String("LastName");
            }

            if (participantData.HasAttribute("LocalContactKey"))
            {
                // The key is parsed from the text form that CreateMessageParticipantEntityData
                // writes with ToString.
                messageParticipant.LocalContactKey = new EntityKey(participantData.String("LocalContactKey"));
            }

            if (participantData.HasAttribute("DomainKey"))
            {
                messageParticipant.DomainKey = participantData.String("DomainKey");
            }

            if (participantData.HasAttribute("PersonalDomainKey"))
            {
                messageParticipant.PersonalDomainKey = participantData.String("PersonalDomainKey");
            }

            return messageParticipant;

        }

        /// <summary>
        /// Builds a Group participant. Label and ShortLabel append " Group" to the group's label,
        /// so label "Sales" gives "Sales Group" and ClientId "Group-Sales". The partition id and
        /// domain key come from the group's key, and no group id, email or contact is set.
        /// </summary>
        public static Entity CreateMessageParticipantEntity(Group group)
        {

            Entity messageParticipantEntity = new Entity();
            messageParticipantEntity.EntityDef = "alnevan_MessageManager.alnevan_MessageParticipant";
            messageParticipantEntity.AddAttribute("alnevan_MessageParticipant.DomainKey", EntityAttributeDataType.Text, group.Key.DomainKey);
            messageParticipantEntity.AddAttribute("alnevan_MessageParticipant.Type", EntityAttributeDataType.Text, MessageParticipantType.Group.ToString());
            messageParticipantEntity.AddAttribute("alnevan_MessageParticipant.GroupName", EntityAttributeDataType.Text, group.Name);
            // The partition id is stored as an Integer attribute, matching how
            // GenerateMessageParticipant reads GroupPartitionId back with IntegerOrDefault.
            messageParticipantEntity.AddAttribute("alnevan_MessageParticipant.GroupPartitionId", EntityAttributeDataType.Integer, group.Key.PartitionId);
            messageParticipantEntity.AddAttribute("alnevan_MessageParticipant.Label", EntityAttributeDataType.Text, string.Concat(group.Label, " Group"));
            messageParticipantEntity.AddAttribute("alnevan_MessageParticipant.ShortLabel", EntityAttributeDataType.Text, string.Concat(group.Label, " Group"));
            messageParticipantEntity.ClientId = MessageParticipantType.Group.ToString() + "-" + group.Label;
            return messageParticipantEntity;

        }

        /// <summary>
        /// Writes a MessageParticipant as EntityData. Zero ids, null keys, empty keys and null or
        /// empty strings are left out rather than written, so GenerateMessageParticipant finds them
        /// absent when reading back.
        /// </summary>
        public static EntityData CreateMessageParticipantEntityData(MessageParticipant participant)
        {

            EntityData messageParticipant = new EntityData("alnevan_MessageManager.alnevan_MessageParticipant");
            // Type is always written, in EnumHelper's string form, so GenerateMessageParticipant
            // can parse it again.
            messageParticipant.String("Type", EnumHelper<MessageParticipantType>.ToString(participant.ParticipantType));
            if (!String.IsNullOrEmpty(participant.GroupName))
            {
                messageParticipant.String("GroupName", participant.GroupName);
            }

            if (participant.GroupId != 0)
            {
                messageParticipant.Integer("GroupId", participant.GroupId);
            }

            if (participant.GroupPartitionId != 0)
            {
                messageParticipant.Integer("GroupPartitionId", participant.GroupPartitionId);
            }

            if (!String.IsNullOrEmpty(participant.Label))
            {
                messageParticipant.String("Label", participant.Label);
                // ShortLabel is always set to the same text as Label; there is no separate short
                // label on MessageParticipant here.
                messageParticipant.String("ShortLabel", participant.Label);
            }

            // The ?. guards a null EmailAddress as well as an empty address.
            if (!String.IsNullOrEmpty(participant.EmailAddress?.Address))
            {
                messageParticipant.String("Email", participant.EmailAddress.Address);
            }

            // A key is written only when it is non-null and not empty, using its ToString form.
            if (participant.LocalContactKey != null && !participant.LocalContactKey.IsEmpty())
            {
                messageParticipant.String("LocalContactKey", participant.LocalContactKey.ToString());
            }

            if (participant.CommunityContactKey != null && !participant.CommunityContactKey.IsEmpty())
            {
                messageParticipant.String("CommunityContactKey", participant.CommunityContactKey.ToString());
            }

            if (!String.IsNullOrEmpty(participant.DomainKey))
            {
                messageParticipant.String("DomainKey", participant.DomainKey);
            }

            if (!String.IsNullOrEmpty(participant.PersonalDomainKey))
            {
                messageParticipant.String("PersonalDomainKey", participant.PersonalDomainKey);
            }

            return messageParticipant;

        }

        /// <summary>
        /// Produces one participant per input item, in input order, materialised into a new list.
        /// </summary>
        public static List<MessageParticipant> GenerateMessageParticipants(IEnumerable<EntityData> data)
        {
            return data.Select(x => GenerateMessageParticipant(x)).ToList();
        }

        /// <summary>
        /// Produces one EntityData per participant, in input order, as an array.
        /// </summary>
        public static EntityData[] CreateMessageParticipantEntityData(IEnumerable<MessageParticipant> participants)
        {
            return participants.Select(x => CreateMessageParticipantEntityData(x)).ToArray();
        }

        /// <summary>
        /// Builds a prefixed participant Entity straight from unprefixed EntityData, using the same
        /// presence rules as GenerateMessageParticipant. Type is always added, and Email only when
        /// it is non-empty. Group ids become Integer attributes, Email becomes ShortText, and the
        /// rest become Text.
        /// </summary>
        public static Entity GenerateMessageParticipantEntity(EntityData participantData)
        {
            Entity messageParticipant = new Entity();
            messageParticipant.EntityDef = "alnevan_MessageManager.alnevan_MessageParticipant";

            messageParticipant.AddAttribute(
                "alnevan_MessageParticipant.Type",
                EntityAttributeDataType.Text,
                participantData.String("Type"));

            if (participantData.HasAttribute("GroupName"))
            {
                messageParticipant.AddAttribute(
                    "alnevan_MessageParticipant.GroupName",
                    EntityAttributeDataType.Text,
                    participantData.String("GroupName"));
            }

            if (participantData.HasAttribute("GroupId"))
            {
                messageParticipant.AddAttribute(
                    "alnevan_MessageParticipant.GroupId",
                    EntityAttributeDataType.Integer,
                    participantData.IntegerOrDefault("GroupId", 0L));
            }

            if (participantData.HasAttribute("GroupPartitionId"))
            {
                messageParticipant.AddAttribute(
                    "alnevan_MessageParticipant.GroupPartitionId",
                    EntityAttributeDataType.Integer,
                    participantData.IntegerOrDefault("GroupPartitionId", 0L));
            }

            if (participantData.HasAttribute("Label"))
            {
                messageParticipant.AddAttribute(
                    "alnevan_MessageParticipant.Label",
                    EntityAttributeDataType.Text,
                    participantData.String("Label"));
            }

            if (participantData.HasAttribute("Email") && !String.IsNullOrEmpty(participantData.String("Email")))
            {
                messageParticipant.AddAttribute(
                    "alnevan_MessageParticipant.Email",
                    EntityAttributeDataType.ShortText,
                    participantData.String("Email"));
            }

            if (participantData.HasAttribute("LocalContactKey"))
            {
                messageParticipant.AddAttribute(
                    "alnevan_MessageParticipant.LocalContactKey",
                    EntityAttributeDataType.Text,
                    participantData.String("LocalContactKey"));
            }

            if (participantData.HasAttribute("DomainKey"))
            {
                messageParticipant.AddAttribute(
                    "alnevan_MessageParticipant.DomainKey",
                    EntityAttributeDataType.Text,
                    participantData.String("DomainKey"));
            }

            if (participantData.HasAttribute("PersonalDomainKey"))
            {
                messageParticipant.AddAttribute(
                    "alnevan_MessageParticipant.PersonalDomainKey",
                    EntityAttributeDataType.Text,
                    participantData.String("PersonalDomainKey"));
            }

            return messageParticipant;

        }

        /// <summary>
        /// Null entries are dropped. Each remaining participant shows its Label, or its email
        /// address when Label is null. For example, one labelled "Team A" and one with only an
        /// address give "Team A;" followed by the address. A participant with neither produces an
        /// empty slot, because String.Join writes null as an empty string.
        /// </summary>
        public static string GetParticipantDisplayList(IEnumerable<MessageParticipant> partList, string delimiter = ";")
        {
            return String.Join(delimiter, partList

                .Where(part => part != null)
                .Select(part => part?.Label ?? part?.EmailAddress?.Address));
        }

        /// <summary>
        /// Does nothing for null input or for data of any other entity def. resultsAction is called
        /// only when the controller reports completion without errors and a non-null result;
        /// otherwise it is never called.
        /// </summary>
        public static void ExpandMessageParticipantGroup(EntityData entityData, Action<IEnumerable<EntityData>> resultsAction, SessionInstance sessionInstance)
        {

            if (entityData == null || entityData.EntityDef() != "alnevan_MessageManager.alnevan_MessageParticipant") { return; }

            // The EntityData is first turned into an Entity so the loader can build the
            // MessageParticipant from it.
            MessageParticipant messageParticipant = MessageParticipantLoader.GetParticipantFromEntity(HubEntity.EntityDataToEntity(entityData));

            // A new controller is created for each call, bound to the given session, with fresh
            // state.
            MessagingController messagingController = new MessagingController(
                new ControllerSettings(sessionInstance),
                new ControllerState());

            messagingController.ExpandMessageParticipantGroup(
                messageParticipant,
                dataResult =>
                {
                    if (dataResult.CompletedWithoutErrors && dataResult.Result != null)
                    {
                        // Each expanded entity is converted with EntityToEntityDataNoAlias, and
                        // the whole list is handed to resultsAction in a single call.
                        var partList = dataResult.Result.Entities
                            .Select(HubEntity.EntityToEntityDataNoAlias)
                            .ToList();

                        resultsAction(partList);
                    }

                });

        }
    }

}
