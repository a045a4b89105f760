/*
 * Converts a hub discussion entity back into a DiscussionInfo, copying its privacy flag, labels,
 * subject and ID. Nested contacts and the source record go through injected converters, and the
 * parameterless constructor supplies the contact and entity converters itself.
 */
using System.Linq;
using alnevan.galnelio.contact;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.discussion
{
    public class EntityDataToDiscussionInfoConverter : IConverter<EntityData, DiscussionInfo>
    {
        private readonly IConverter<EntityData, ContactInfo> _entityDataToContactInfoConverter;
        private readonly IConverter<EntityData, EntityInfo> _entityDataToEntityInfoConverter;

        public EntityDataToDiscussionInfoConverter()
            : this(new EntityDataToContactInfoConverter(), new EntityDataToEntityInfoConverter())
        {
        }

        public EntityDataToDiscussionInfoConverter(
            IConverter<EntityData, ContactInfo> entityDataToContactInfoConverter, IConverter<EntityData, EntityInfo> entityDataToEntityInfoConverter)
        {
            _entityDataToContactInfoConverter = entityDataToContactInfoConverter;
            _entityDataToEntityInfoConverter = entityDataToEntityInfoConverter;
        }

        public DiscussionInfo Convert(EntityData source)
        {
            if (source == null)
            {
                return null;
            }

            // A missing "IsPrivate" value reads as false, and a null entity converter leaves the
            // source record null.
            var result = new DiscussionInfo()
                .IsPrivate(source.BooleanOrDefault("IsPrivate", false))
                .ShortLabel(source.String("ShortLabel"))
                .SourceApplication(source.String("SourceApplication"))
                .SourceRecord(_entityDataToEntityInfoConverter?.Convert(source.Entity("SourceRecord")))
                .Subject(source.String("Subject"));
            // Creator and participants are filled only when a contact converter exists; with no
            // participant entities the info gets no "Participants" entry.
            if (_entityDataToContactInfoConverter != null)
            {
                result.CreatedBy(_entityDataToContactInfoConverter.Convert(source.Entity("CreatedBy")));
                var participants = source.Entities("Participants").Select(_entityDataToContactInfoConverter.Convert);
                result.Participants(participants);
            }
            // The ID is copied only when positive, so an entity with ID zero or below converts to
            // an info without ID, which DiscussionInfoEntityDataGenerator.Update rejects.
            if (source.Id() > 0)
            {
                result.Id(source.Id());
            }

            return result;
        }
    }
}
