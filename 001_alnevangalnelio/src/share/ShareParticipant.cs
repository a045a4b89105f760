/*
 * Plain data holder for the participant side of a share: participant type, domain key, contact
 * header and community contact id. Share's constructor creates an empty instance, so until they
 * are set, DomainKey and Contact are null, CommunityContactId is 0 and Type holds the enum's
 * default.
 */
using System;
using alnevan.galnelio.contact;

namespace alnevan.galnelio.share
{
  public class ShareParticipant
  {
    private ShareParticipantType _type;
    private string _domainKey;
    private ContactHeader _contact;
    private long _communityContactId;

    public ShareParticipantType Type
    {
      get
      {
        return this._type;
      }
      set
      {
        this._type = value;
      }
    }

    public string DomainKey
    {
      get
      {
        return this._domainKey;
      }
      set
      {
        this._domainKey = value;
      }
    }

    public ContactHeader Contact
    {
      get
      {
        return this._contact;
      }
      set
      {
        this._contact = value;
      }
    }

    public long CommunityContactId
    {
      get
      {
        return this._communityContactId;
      }
      set
      {
        this._communityContactId = value;
      }
    }
  }
}
