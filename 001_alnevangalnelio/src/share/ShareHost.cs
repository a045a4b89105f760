/*
 * Plain data holder for a share host: its type, domain key and numeric id, each a get/set over its
 * own field. ShareHostLoader reads and writes Type and DomainKey but never Id.
 */
using System;

namespace alnevan.galnelio.share
{
  public class ShareHost
  {
    private ShareHostType _type;
    private string _domainKey;
    private long _id;

    public ShareHostType Type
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

    public long Id
    {
      get
      {
        return this._id;
      }
      set
      {
        this._id = value;
      }
    }
  }
}
