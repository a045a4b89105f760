/*
 * Builds a new comment record in two shapes, an Entity or an EntityData. Both use the same
 * definition name and carry an optional contact link, the comment text, and a UTC creation time
 * taken when the method runs.
 */
using System;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.comment
{
    public static class CommentHelper
    {
        public const string Contact = "Contact";
        public const string Comment = "Comment";
        public const string CommentCreatedDateTime = "CommentCreatedDateTime";
        public const string CommentEntityDef = "alnevan_Core.alnevan_Comment";

        public static Entity GetNewEntity(Entity contact, string comment)
        {
            Entity newEntity = new Entity(CommentEntityDef);

            // A null contact leaves the Contact attribute out entirely instead of setting it
            // empty.
            if (contact != null)
            {
                newEntity.SetValueEntity(Contact, contact);
            }

            newEntity.SetValueUnlimitedText(Comment, comment);

            newEntity.AddAttribute(CommentCreatedDateTime, EntityAttributeDataType.DateTime, DateTime.UtcNow);

            return newEntity;
        }

        public static EntityData Create(EntityData contactEntityData, string comment)
        {
            EntityData newEntityData = new EntityData(CommentEntityDef);

            // Same rule as GetNewEntity: without contact data, no Contact item is added.
            if (contactEntityData != null)
            {
                // The contact is attached with state Unchanged, unlike the comment text and
                // timestamp set below.
                newEntityData.Add(Contact, contactEntityData, EntityAttributeDataItemState.Unchanged);
            }

            newEntityData.String(Comment, comment);
            newEntityData.DateTime(CommentCreatedDateTime, DateTime.UtcNow);
            return newEntityData;
        }
    }
}
