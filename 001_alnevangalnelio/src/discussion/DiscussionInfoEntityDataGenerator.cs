/*
 * Builds and updates hub EntityData records for a DiscussionInfo. Create starts a new
 * "alnevan_Discussions.Discussion" entity, optionally attaches the initial post, then fills
 * attributes and participants. Update applies the info to an already loaded entity whose ID must
 * match. Both paths share UpdateAttributes, but they handle participants differently: a new entity
 * receives every participant, while an existing one is reconciled by contact ID. Either way, the
 * pipe-joined "ParticipantsForSearch" text is rebuilt from the short labels of participants that
 * have an ID.
 */
using System.Linq;
using System.Text;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.discussion
{
    public class DiscussionInfoEntityDataGenerator : IDiscussionInfoEntityDataGenerator
    {
        /// <summary>
        /// Any of the three dependencies may be null. With no factory, Create returns null; with no
        /// post generator, the initial post is skipped; with no entity converter, a null source
        /// record is stored whenever one has to be replaced.
        /// </summary>
        private readonly IEntityDataFactory _entityDataFactory;
        private readonly IConverter<EntityInfo, EntityData> _entityInfoToEntityDataConverter;
        private readonly IPostInfoEntityDataGenerator _postInfoEntityDataConverter;

        public DiscussionInfoEntityDataGenerator(IEntityDataFactory entityDataFactory, IConverter<EntityInfo, EntityData> entityInfoToEntityDataConverter, IPostInfoEntityDataGenerator postInfoEntityDataConverter)
        {
            _entityDataFactory = entityDataFactory;
            _entityInfoToEntityDataConverter = entityInfoToEntityDataConverter;
            _postInfoEntityDataConverter = postInfoEntityDataConverter;
        }

        public EntityData Create(DiscussionInfo info)
        {
            // A missing info or entity factory yields null instead of an entity.
            if (info == null || _entityDataFactory == null)
            {
                return null;
            }

            EntityData existing = _entityDataFactory.Create("alnevan_Discussions.Discussion");
            
            if (_postInfoEntityDataConverter != null)
            {
                PostInfo post = info.InitialPost();
                if (post != null)
                {
                    // The post entity points back to the discussion, and the same post entity is
                    // added under both "Posts" and "RecentPost", so a new discussion's only post
                    // is also recorded as its most recent.
                    EntityData postEntity = _postInfoEntityDataConverter.Create(post).Add("Discussion", existing);
                    existing.Add("Posts", postEntity);
                    existing.Add("RecentPost", postEntity);
                }
            }
            
            UpdateAttributes(info, existing);
            AddParticipants(info, existing);

            return existing;
        }

        /// <summary>
        /// Only attributes and participants are applied here; the creator and initial post on the
        /// info are not written to an existing entity. A null info or entity returns without
        /// change.
        /// </summary>
        public void Update(DiscussionInfo info, EntityData existing)
        {
            if (info == null || existing == null)
            {
                return;
            }

            // An info without an ID, or with an ID that differs from the entity's, raises
            // InvalidOperationException rather than writing one discussion's data into another.
            if (!info.Id().HasValue)
            {
                throw new System.InvalidOperationException("Convert called with an existing entity but info has no ID.");
            }

            if (existing.Id() != info.Id().Value)
            {
                throw new System.InvalidOperationException("Convert called with IDs not matching.");
            }

            UpdateAttributes(info, existing);
            UpdateParticipants(info, existing);
        }

        private void AddParticipants(DiscussionInfo info, EntityData existing)
        {
            StringBuilder participantLabelsBuilder = new StringBuilder();
            // Participants without an ID are skipped entirely, label included, since each entity
            // link is created from a contact ID.
            foreach (var participant in info.Participants())
            {
                if (participant.Id() is long id)
                {
                    existing.Add("Participants", new EntityData("alnevan_PeopleManager.alnevan_Contact").Id(id));

                    string participantLabel = participant.ShortLabel();
                    if (!string.IsNullOrEmpty(participantLabel))
                    {
                        // The separator goes only between labels, so contacts labelled "Ann", ""
                        // and "Bo" give "Ann|Bo".
                        if (participantLabelsBuilder.Length > 0)
                        {
                            participantLabelsBuilder.Append("|");
                        }
                        participantLabelsBuilder.Append(participantLabel);
                    }
                }
            }
            // When no label was collected, the empty string goes through NullIfEmpty before being
            // stored.
            existing.String("ParticipantsForSearch", participantLabelsBuilder.ToString().NullIfEmpty());
        }

        private void UpdateAttributes(DiscussionInfo info, EntityData existing)
        {
            // These three attributes are written on every call, overwriting whatever the entity
            // held.
            existing.Boolean("IsPrivate", info.IsPrivate())
                .String("SourceApplication", info.SourceApplication())
                .String("Subject", info.Subject());

            // The source record is swapped only when the info's record has an ID and the entity
            // has none or a different one. For example, existing 42 with info 42 is left
            // untouched, while info 57 replaces it. A missing record or ID on the info never
            // clears the entity's value.
            if (info.SourceRecord()?.Id() is long sourceRecordId && (existing.IsEmpty("SourceRecord") || existing.Entity("SourceRecord").Id() != sourceRecordId))
            {
                EntityData entity = _entityInfoToEntityDataConverter?.Convert(info.SourceRecord());
                existing.Replace("SourceRecord", entity);
            }
        }

        private void UpdateParticipants(DiscussionInfo info, EntityData existing)
        {
            // Indexes the current participant links by contact ID; ToDictionary throws
            // ArgumentException if the entity already holds two links with the same ID.
            var existingParticipantsById = existing.Entities("Participants").ToDictionary(p => p.Id());
            // The key set is a snapshot, so after an ID is removed from the dictionary, a repeated
            // ID in the info still counts as existing and is not added a second time.
            var existingParticipantKeys = existingParticipantsById.Keys.ToHashSetGalnelio();

            StringBuilder participantLabelsBuilder = new StringBuilder();
            foreach (var participant in info.Participants())
            {
                if (participant.Id() is long id)
                {
                    // Matching IDs are taken out of the dictionary, leaving only links the info no
                    // longer lists. For example, existing {1, 2} with info {2, 3} keeps 2, adds 3,
                    // and removes 1 below.
                    if (existingParticipantKeys.Contains(id))
                    {
                        existingParticipantsById.Remove(id);
                    }
                    else
                    {
                        existing.Add("Participants", new EntityData("alnevan_PeopleManager.alnevan_Contact").Id(id));
                    }

                    string participantLabel = participant.ShortLabel();
                    if (!string.IsNullOrEmpty(participantLabel))
                    {
                        if (participantLabelsBuilder.Length > 0)
                        {
                            participantLabelsBuilder.Append("|");
                        }
                        participantLabelsBuilder.Append(participantLabel);
                    }
                }
            }
            // Removal from the entity runs after the loop and iterates the dictionary, not the
            // entity's own participant list.
            foreach (var participantToRemove in existingParticipantsById)
            {
                existing.Remove("Participants", participantToRemove.Value);
            }
            existing.String("ParticipantsForSearch", participantLabelsBuilder.ToString().NullIfEmpty());
        }
    }
}
