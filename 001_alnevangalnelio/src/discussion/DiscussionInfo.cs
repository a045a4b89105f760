/*
 * Holds one discussion's data inside the inherited property collection and exposes it through
 * same-named getter and setter pairs, each setter returning the instance for chaining. Plain
 * values such as subject, labels, privacy and ID live only in that collection. The creator,
 * initial post, source record and participants are also cached as typed objects in fields. Setters
 * write both the field and a nested property entry, and onPropertiesSet rebuilds the fields from
 * those entries, so the two views stay in step.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.contact;
using alnevan.galnelio.property;

namespace alnevan.galnelio.discussion
{
    public class DiscussionInfo : Propertied
    {
        /// <summary>
        /// Cached typed views of the nested "CreatedBy", "InitialPost", "Participants" and
        /// "SourceRecord" entries; null until set or restored from properties.
        /// </summary>
        private ContactInfo _createdBy;
        private PostInfo _initialPost;
        private PropertiedCollection<ContactInfo> _participants;
        private EntityInfo _sourceRecord;
        public ContactInfo CreatedBy()
        {
            return _createdBy;
        }

		public DiscussionInfo CreatedBy(ContactInfo createdBy)
        {
            _createdBy = createdBy;
            // The creator's own property collection is nested under "CreatedBy"; a null creator
            // passes null for the nested entry as well as for the field.
            Properties.Properties("CreatedBy", createdBy?.Properties);
            return this;
        }

		public string DomainCode()
        {
            return Properties.String("DomainCode");
        }

		public DiscussionInfo DomainCode(string domainCode)
        {
            Properties.String("DomainCode", domainCode);
            return this;
        }

		public long? Id()
        {
            // EntityDataToDiscussionInfoConverter leaves this unset for entities whose ID is not
            // positive, and DiscussionInfoEntityDataGenerator.Update throws when it is missing.
            return Properties.LongOrDefault("Id");
        }
        public DiscussionInfo Id(long? id)
        {
            Properties.Long("Id", id);
            return this;
        }

        public PostInfo InitialPost()
        {
            return _initialPost;
        }

		public DiscussionInfo InitialPost(PostInfo initialPost)
        {
            _initialPost = initialPost;
            Properties.Properties("InitialPost", initialPost?.Properties);
            return this;
        }

        public bool IsPrivate()
        {
            // The false default passed to BoolOrDefault means an absent "IsPrivate" entry reads as
            // not private.
            return Properties.BoolOrDefault("IsPrivate", false).Value;
        }

        public DiscussionInfo IsPrivate(bool isPrivate)
        {
            Properties.Bool("IsPrivate", isPrivate, false);
            return this;
        }

        public DiscussionInfo Participant(ContactInfo participant)
        {
            // The participants collection and its "Participants" property entry are created only
            // on the first add, so a discussion that never had participants has no such entry.
            if (_participants == null)
            {
                _participants = new PropertiedCollection<ContactInfo>(Properties.New("Participants"));
            }
            _participants.Add(participant);
            return this;
        }
        public IOrdered<ContactInfo> Participants()
        {
            // With no participants the shared empty ordered instance is returned, so callers can
            // enumerate the result without a null check.
            return (IOrdered<ContactInfo>)_participants ?? OrderedHelper<ContactInfo>.Empty;
        }

		public DiscussionInfo Participants(IEnumerable<ContactInfo> participants)
        {
            // A null or empty sequence changes nothing and creates no "Participants" entry;
            // otherwise the given contacts are appended to any already present.
            if (participants?.Any() == true)
            {
                if (_participants == null)
                {
                    _participants = new PropertiedCollection<ContactInfo>(Properties.New("Participants"));
                }
                _participants.AddRange(participants);
            }

            return this;
        }

        public DiscussionInfo RemoveParticipant(ContactInfo participant)
        {
            // Does nothing when no participant has ever been added.
            _participants?.Remove(participant);
            return this;
        }

        public string ShortLabel()
        {
            return Properties.String("ShortLabel");
        }

		public DiscussionInfo ShortLabel(string shortLabel)
        {
            Properties.String("ShortLabel", shortLabel);
            return this;
        }

        public string SourceApplication()
        {
            return Properties.String("SourceApplication");
        }

		public DiscussionInfo SourceApplication(string sourceApplication)
        {
            Properties.String("SourceApplication", sourceApplication);
            return this;
        }

        public EntityInfo SourceRecord()
        {
            return _sourceRecord;
        }

		public DiscussionInfo SourceRecord(EntityInfo sourceRecord)
        {
            _sourceRecord = sourceRecord;
            Properties.Properties("SourceRecord", sourceRecord?.Properties);
            return this;
        }

        public string Subject()
        {
            return Properties.String("Subject");
        }
        public DiscussionInfo Subject(string subject)
        {
            Properties.String("Subject", subject);
            return this;
        }

        /// <summary>
        /// Passes the name "DiscussionInfo" to the base for a fresh property collection, whereas
        /// the other constructor wraps one that already exists.
        /// </summary>
        public DiscussionInfo() : base("DiscussionInfo") { }

        public DiscussionInfo(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Recreates each cached object from its nested entry once the property collection is set;
        /// a missing entry leaves its field null, and participants are rewrapped through
        /// ToPropertiedCollection.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection createdBy = Properties.Properties("CreatedBy");
            _createdBy = createdBy != null ? new ContactInfo(createdBy) : null;
            PropertyCollection initialPost = Properties.Properties("InitialPost");
            _initialPost = initialPost != null ? new PostInfo(initialPost) : null;
            _participants = Properties.Properties("Participants")?.ToPropertiedCollection<ContactInfo>();
            PropertyCollection sourceRecord = Properties.Properties("SourceRecord");
            _sourceRecord = sourceRecord != null ? new EntityInfo(sourceRecord) : null;
        }
    }
}
