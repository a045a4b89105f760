/*
 * Builds a MentionInfo from an EntityData record and hands the nested contact to a separate
 * contact converter; null input gives null.
 */
using alnevan.galnelio.contact;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.utility;
using System;

namespace alnevan.galnelio.discussion
{
  public class EntityDataToMentionInfoConverter : IConverter<EntityData, MentionInfo>
  {
    private readonly IConverter<EntityData, ContactInfo> _entityDataToContactInfoConverter;

    public EntityDataToMentionInfoConverter()
      : this(new EntityDataToContactInfoConverter()) { }

    public EntityDataToMentionInfoConverter(IConverter<EntityData, ContactInfo> entityDataToContactInfoConverter)
    {
      _entityDataToContactInfoConverter = entityDataToContactInfoConverter;
    } // constructor

    public MentionInfo Convert(EntityData source)
    {
      if (source == null)
      {
        return null;
      } // if

      // A null contact converter leaves Contact null instead of throwing.
      var destination = new MentionInfo()
        .Contact(_entityDataToContactInfoConverter?.Convert(source.Entity("Contact")))
        .DisplayText(source.String("DisplayText"))
        .RangeEnd(source.IntegerOrNull("RangeEnd"))
        .RangeStart(source.IntegerOrNull("RangeStart"));

      // An empty TokenId field becomes a null TokenId rather than being read as a Guid.
      var tokenId = !source.IsEmpty("TokenId")
        ? (Guid?)source.Guid("TokenId")
        : null;

      destination.TokenId(tokenId);

      // Only positive ids are copied, so an id of 0 or below leaves Id null.
      if (source.Id() > 0)
      {
        destination.Id(source.Id());
      } // if

      return destination;
    } // method
  } // class
} // namespace
