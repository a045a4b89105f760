using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System.Xml.Linq;

using alnevan.galnelio.common;
using alnevan.galnelio.condition;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.share;

namespace alnevan.galnelio.staticapplication.share
{
  /// <summary>
  /// Share state lives in Properties; the recipient key and host filter are also cached as parsed
  /// objects, which onPropertiesSet rebuilds from their XML strings.
  /// </summary>
  public class AlnevanPersonShare : Propertied
  {
    static EntityKeyLoader _entityKeyLoader = new EntityKeyLoader();
    static ConditionalLoader _conditionalLoader = new ConditionalLoader();

    private EntityKey _recipientContactKey;
    /// <summary>
    /// The entity key of the contact that represents the entity to which the user making the share wishes
    /// to send the share and grant visibility to.
    /// </summary>
    public EntityKey RecipientContactKey() { return _recipientContactKey; }
    /// <summary>
    /// The entity key of the contact that represents the entity to which the user making the share wishes
    /// to send the share and grant visibility to.
    /// </summary>
    public AlnevanPersonShare RecipientContactKey(EntityKey entityKey) { _recipientContactKey = entityKey; string value = null; if (_recipientContactKey != null) {value = _entityKeyLoader.CreateXml(_recipientContactKey).ToString();} Properties.String("RecipientContactKey", value); return this; }

    /// <summary>
    /// Parsed form of the HostFilter property; the setters keep it and the property string in step.
    /// </summary>
    private List<Conditional> _hostFilter;

    /// <summary>
    /// Indicates whether or not this share has a host filter associated with it.
    /// </summary>
    [JsonIgnore]
    public bool HasFilter { get { return HostFilter()?.Count > 0; } }

    /// <summary>
    /// The raw host filter xml string from the properties.
    /// </summary>
    [JsonIgnore]
    public string HostFilterXml { get { return Properties.String("HostFilter"); } }

    /// <summary>
    /// The recipient label.
    /// </summary>
    [JsonIgnore]
    public string RecipientLabel { get { return Recipient(); } }

    /// <summary>
    /// The user-friendly representation of the Status property.
    /// </summary>
    [JsonIgnore]
    public string StatusText { get { return Status().ToString(); } }

    /// <summary>
    /// The start date of the share.
    /// </summary>
    [JsonIgnore]
    public DateTime? StartDateTime { get { return StartDate(); } }

    /// <summary>
    /// The end date of the share.
    /// </summary>
    [JsonIgnore]
    public DateTime? EndDateTime { get { return EndDate(); } }

    /// <summary>
    /// Returns the cached list, which is null until set or until onPropertiesSet finds stored
    /// filter XML.
    /// </summary>
    public List<Conditional> HostFilter() { return _hostFilter; }
    /// <summary>
    /// Sets the host filter from xml; a null or empty value clears the filter.
    /// </summary>
    public AlnevanPersonShare HostFilter(string hostFilterXml) 
    { 
      string value = null; 
      if (string.IsNullOrEmpty(hostFilterXml) == true) 
      {
        _hostFilter = null;
      }
      else
      {
        // XElement.Parse throws on malformed XML, before either the cache or the property has
        // changed.
        XElement hostFilter = XElement.Parse(hostFilterXml);
        _hostFilter = _conditionalLoader.CreateListFromXml(hostFilter, false);
        value = hostFilterXml;
      }
      Properties.String("HostFilter", value); return this; 
    }

    public AlnevanPersonShare HostFilter(List<Conditional> hostFilter)
    {
      _hostFilter = hostFilter;
      string value = null;
      // A null or empty list stores a null property, yet the cache keeps the empty list, so
      // HasFilter stays false either way.
      if (hostFilter?.Count > 0)
      {
        XElement xml = _conditionalLoader.CreateXmlFromList(hostFilter, "HostFilter");
        value = xml.ToString();
      }
      Properties.String("HostFilter", value);
      return this;
    }

    /// <summary>
    /// An invitation message associated with this share.
    /// </summary>
    public string InvitationMessage() { return Properties.String("InvitationMessage"); }

    /// <summary>
    /// An invitation message associated with this share.
    /// </summary>
    public AlnevanPersonShare InvitationMessage(string invitationMessage ) { Properties.String("InvitationMessage", invitationMessage); return this; }

    /// <summary>
    /// If this share comes with a workflow, the host entity id of the delegation task.
    /// </summary>
    public long? WorkflowEntityId() { return Properties.LongOrDefault("WorkflowEntityId", null); }
    /// <summary>
    /// Stores the workflow entity id; null is passed through to the property.
    /// </summary>
    public AlnevanPersonShare WorkflowEntityId(long? workflowEntityId) { Properties.Long("WorkflowEntityId", workflowEntityId); return this; }

    public AlnevanPersonShare() : base("AlnevanPersonShare") { }

    public AlnevanPersonShare(PropertyCollection properties) : base(properties) { }

    public long DomainId() { return Properties.Long("DomainId"); }
    public AlnevanPersonShare DomainId(long domainId) { Properties.Long("DomainId", domainId); return this; }

    public long Id() { return Properties.Long("Id"); }
    public AlnevanPersonShare Id(long id) { Properties.Long("Id", id); return this; }

    public string DomainShareId() { return Properties.String("DomainShareId"); }
    public AlnevanPersonShare DomainShareId(string domainShareId) { Properties.String("DomainShareId", domainShareId); return this; }

    public string Recipient() { return Properties.String("Recipient"); }
    public AlnevanPersonShare Recipient(string recipient) { Properties.String("Recipient", recipient); return this; }

    public long RecipientDomainId() { return Properties.Long("RecipientDomainId"); }
    public AlnevanPersonShare RecipientDomainId(long recipientDomainId) { Properties.Long("RecipientDomainId", recipientDomainId); return this; }

    public long RecipientCommunityEntityId() { return Properties.Long("RecipientCommunityEntityId"); }
    public AlnevanPersonShare RecipientCommunityEntityId(long recipientCommunityEntityId) { Properties.Long("RecipientCommunityEntityId", recipientCommunityEntityId); return this; }

    public Guid? RecipientPersonId() { return Properties.GuidOrDefault("RecipientPersonId", null); }
    public AlnevanPersonShare RecipientPersonId(Guid? recipientPersonId) { Properties.Guid("RecipientPersonId", recipientPersonId); return this; }

    /// <summary>
    /// With no stored status the share reads as Pending.
    /// </summary>
    public ShareStatus Status() { return Properties.EnumOrDefault<ShareStatus>("Status", ShareStatus.Pending); }
    public AlnevanPersonShare Status(ShareStatus status) { Properties.Enum<ShareStatus>("Status", status); return this; }

    public DateTime? StartDate() { return Properties.DateTimeOrDefault("StartDate", null); }
    public AlnevanPersonShare StartDate(DateTime? startDate) { Properties.DateTime("StartDate", startDate); return this; }

    public DateTime? EndDate() { return Properties.DateTimeOrDefault("EndDate", null); }
    public AlnevanPersonShare EndDate(DateTime? endDate) { Properties.DateTime("EndDate", endDate); return this; }

    public string AppKey() { return Properties.String("AppKey"); }
    public AlnevanPersonShare AppKey(string appKey) { Properties.String("AppKey", appKey); return this; }

    public string AppListKey() { return Properties.String("AppListKey"); }
    public AlnevanPersonShare AppListKey(string appListKey) { Properties.String("AppListKey", appListKey); return this; }

    /// <summary>
    /// Rebuilds the cached objects from properties; a missing or empty XML string leaves the
    /// earlier cached value in place instead of clearing it.
    /// </summary>
    protected override void onPropertiesSet()
    {
      string recipientContactKeyXml = Properties.String("RecipientContactKey");
      if (string.IsNullOrEmpty(recipientContactKeyXml) == false)
      {
        XElement recipientContactKey = XElement.Parse(recipientContactKeyXml);
        _recipientContactKey = _entityKeyLoader.CreateFromXml(recipientContactKey);
      }

      string hostFilterXml = Properties.String("HostFilter");
      if (string.IsNullOrEmpty(hostFilterXml) == false)
      {
        XElement hostFilter = XElement.Parse(hostFilterXml);
        _hostFilter = _conditionalLoader.CreateListFromXml(hostFilter, false);
      }
    }
  }
}
