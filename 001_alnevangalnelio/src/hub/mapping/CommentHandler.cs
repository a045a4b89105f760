/*
 * Turns a source attribute into comment child entities on the target, or falls back to the
 * inherited owned-entity mapping for non-text sources. For a text source, each value reached by
 * mapFromPath becomes a new alnevan_Comment entity. That entity holds either the raw text or a
 * culturized template from the mapping's ToText, the current UTC time and, when the query finds
 * one, the contact for the context's contact entity id. The comment is then added under the target
 * attribute. findMappedEntity widens the base matching so an existing comment can also be
 * recognised by its text, contact id and creation time.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.threading;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.entity;
using System;
using System.Collections.Generic;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.mapping
{
    public class CommentHandler : EntityHandler
    {
        /// <summary>
        /// Attribute names on the comment entity, used by mapFromText when building a comment and
        /// by findMappedEntity when matching one.
        /// </summary>
        public const string Contact = "Contact";
        public const string Comment = "Comment";
        public const string CommentCreatedDateTime = "CommentCreatedDateTime";

        /// <summary>
        /// Read once at construction; when it holds a non-empty value, that value replaces the raw
        /// source text for every comment.
        /// </summary>
        private MappingToText _toText;

        public CommentHandler(IMappingHandler next, Mapping mapping, EntityDefAttribute fromAttribute, EntityDefAttribute toAttribute, IRuntimeMappingContext mappingContext = null)
            : base(next, mapping, fromAttribute, toAttribute, mappingContext)
        {
            _toText = mapping.ToText();
        }

        protected override void onMap(IRuntimeMappingContext mappingContext)
        {

            // Missing, absent or empty source attributes produce no comment and leave the target
            // as it is.
            if (From == null || !mappingContext.From.HasAttribute(From.Name) || mappingContext.From.IsEmpty(From.Name)) { return; }

            var isText = From.DataType == EntityAttributeDataType.Text || From.DataType == EntityAttributeDataType.UnlimitedText;

            // A text source holding an empty string is skipped as well, so a blank value never
            // creates an empty comment.
            if (isText && string.IsNullOrEmpty(mappingContext.From.String(From.Name))) { return; }

            if (isText)
            {
                mapFromText(mappingContext);
                return;
            }

            // Any other data type goes through the inherited owned-entity mapping instead of
            // building a comment.
            base.mapOwned(mappingContext);
        }

        protected void mapFromText(IRuntimeMappingContext mappingContext)
        {

            // The first callback is empty, so that path writes nothing; each value reached through
            // the second callback adds one new comment entity.
            mapFromPath(mappingContext, () => { }, (name, fromEntity, toEntity) =>
            {
                string value = null;

                // A source value that is not a string leaves value null, so the comment is still
                // created, with a null Comment.
                if (fromEntity.AttributeType(name) == AttributeType.String)
                {
                    if (_toText != null && !string.IsNullOrEmpty(_toText.Value()))
                    {
                        value = resolveTokens(mappingContext.HubPathInfo.AppName(), mappingContext, _toText.Value(), fromEntity);
                    }
                    else
                    {
                        value = fromEntity.String(name);
                    }
                }

                EntityData comment = new EntityData("alnevan_Core.alnevan_Comment");

                // Only CommunityEntity data is requested for the contact. Only the first result is
                // attached, and with no result the comment carries no Contact.
                var contactQuery = new Query()
                    .DataExplicits(new string[] { "CommunityEntity" })
                    .EntityDef("alnevan_PeopleManager.alnevan_Contact")
                    .EntityRange(mappingContext.GetContactEntityId());

                var result = mappingContext.Query(contactQuery);
                if (result != null && result.Length > 0)
                {
                    comment.Add(Contact, result[0], EntityAttributeDataItemState.DataExplicitOnly);
                }

                comment.String(Comment, value);
                // The comment is stamped with the current UTC time at mapping time, so each run
                // produces a different creation time.
                comment.DateTime(CommentCreatedDateTime, DateTime.UtcNow);

                toEntity.Add(To.Name, comment, EntityAttributeDataItemState.DataExplicitOnly);
            });
        }

        protected override EntityData findMappedEntity(EntityData fromEntity, IEnumerable<EntityData> toEntities)
        {
            // Base matching is tried first, and the field comparison is only a fallback. A null
            // contact on both sides compares equal through ?., and a missing date on both sides
            // compares as DateTime.MinValue. So two comments with the same text and neither
            // contact nor date are treated as the same comment.
            var itemOut = base.findMappedEntity(fromEntity, toEntities);
            // if null try and match on Comment, Contact, and CommentCreatedDateTime.
            if (itemOut == null)
            {
                foreach (var toEntity in toEntities)
                {
                    if (toEntity.String(Comment) == fromEntity.String(Comment) &&
                        toEntity.Entity(Contact)?.Id() == fromEntity.Entity(Contact)?.Id() &&
                        toEntity.DateTimeOrDefault(CommentCreatedDateTime, DateTime.MinValue) == fromEntity.DateTimeOrDefault(CommentCreatedDateTime, DateTime.MinValue))
                    {
                        itemOut = toEntity;
                        break;
                    }
                }

            }

            return itemOut;
        }

        /// <summary>
        /// Passes the template through the context's Culturize for the given app name and returns
        /// that result.
        /// </summary>
        protected string resolveTokens(string appName, IRuntimeMappingContext context, string value, EntityData fromEntity = null)
        {

            value = context.Culturize(appName, value);

            return value;
        }

    }
}
