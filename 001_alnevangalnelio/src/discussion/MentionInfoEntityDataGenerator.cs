/*
 * Builds the EntityData for a new mention from a MentionInfo and links the contact by its id as an
 * existing record; null input gives null.
 */
using alnevan.galnelio.hub.entity;
using System;

namespace alnevan.galnelio.discussion
{
  public class MentionInfoEntityDataGenerator : IMentionInfoEntityDataGenerator
  {
    public EntityData Create(MentionInfo info)
    {
      if (info == null)
      {
        return null;
      } // if

      var mention = new EntityData("alnevan_Discussions.Mention");

      var contactId = info.Contact()?.Id();
      // A contact without an id is left out, so the mention carries no Contact link.
      if (contactId != null)
      {
        mention.Add("Contact", new EntityData("alnevan_PeopleManager.alnevan_Contact").Id(contactId.Value), EntityAttributeDataItemState.Existing);
      } // if

      // Null fields are passed through to the entity setters as they are.
      mention
        .String("DisplayText", info.DisplayText())
        .Integer("RangeEnd", info.RangeEnd())
        .Integer("RangeStart", info.RangeStart())
        .Guid("TokenId", info.TokenId());

      return mention;
    } // method
  } // class
} // namespace
