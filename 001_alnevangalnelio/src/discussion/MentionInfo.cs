/*
 * Holds one mention inside a post: its contact, display text, a start and end range and a token
 * id, all kept in the Properties bag. The contact is held twice, as the cached _contact object and
 * as nested properties under "Contact". The setter writes both, and onPropertiesSet rebuilds the
 * object from the nested properties, so the two stay in step when a new property set is applied.
 */
using alnevan.galnelio.contact;
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.discussion
{
  public class MentionInfo : Propertied
  {
    /// <summary>
    /// Cache of the nested "Contact" properties; onPropertiesSet refreshes it.
    /// </summary>
    private ContactInfo _contact;

    public ContactInfo Contact()
    {
      return _contact;
    } // method

    public MentionInfo Contact(ContactInfo contact)
    {
      _contact = contact;
      // A null contact stores null nested properties, which onPropertiesSet reads back as no
      // contact.
      Properties.Properties("Contact", contact?.Properties);
      return this;
    } // method

    public string DisplayText()
    {
      return Properties.String("DisplayText");
    } // method

    public MentionInfo DisplayText(string displayText)
    {
      Properties.String("DisplayText", displayText);
      return this;
    } // method

    public long? Id()
    {
      return Properties.LongOrDefault("Id", null);
    } // method

    public MentionInfo Id(long? id)
    {
      Properties.Long("Id", id);
      return this;
    } // method

    public long? RangeEnd()
    {
      return Properties.LongOrDefault("RangeEnd", null);
    } // method

    public MentionInfo RangeEnd(long? rangeEnd)
    {
      Properties.Long("RangeEnd", rangeEnd);
      return this;
    } // method

    public long? RangeStart()
    {
      return Properties.LongOrDefault("RangeStart", null);
    } // method

    public MentionInfo RangeStart(long? rangeStart)
    {
      Properties.Long("RangeStart", rangeStart);
      return this;
    } // method

    public Guid? TokenId()
    {
      return Properties.GuidOrDefault("TokenId", null);
    } // method

    public MentionInfo TokenId(Guid? tokenId)
    {
      Properties.Guid("TokenId", tokenId);
      return this;
    } // method

    public MentionInfo()
      : base(nameof(MentionInfo)) { }

    public MentionInfo(PropertyCollection properties)
      : base(properties) { }

    /// <summary>
    /// Rebuilds the cached contact from the stored properties, so Contact() agrees with the bag
    /// after properties are set.
    /// </summary>
    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();

      var data = Properties.Properties("Contact");

      _contact = data != null
        ? new ContactInfo(data)
        : null;
    } // method
  } // class
} // namespace
