/*
 * Defines the shapes used to request and return static application log data, to describe static
 * app lists and to carry search conditions. A LogDataRequestEvent travels as Newtonsoft.Json text,
 * and ToEscapedJson and FromEscapedJson add and remove a backslash before every brace, so the two
 * must be used as a pair. StaticAppListInfo keeps its hosted-domain data as an XML string for
 * serialization and builds the HostedDomains object from it on demand.
 */
using alnevan.galnelio.appList;
using alnevan.galnelio.condition;
using alnevan.galnelio.domain;
using alnevan.galnelio.hub;
using alnevan.galnelio.hub.query.sort;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.property;
using alnevan.galnelio.share;
using alnevan.galnelio.storage;
using alnevan.galnelio.task;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace alnevan.galnelio.staticapplication.log
{
  public class LogDataRequestEvent
  {
    public Guid ClientRequestId { get; set; }

    public int Taken { get; set; }

    public int Skip { get; set; }

    public int Take { get; set; }

    public int TotalRecords { get; set; }

    public List<Sort> Sorts { get; set; }

    public string ListKey { get; set; }
    public string ListName { get; set; }

    public LogInfo LogInfo { get; set; }

    public string FullTextSearch { get; set; }

    public SearchCondition SearchCondition { get; set; }

    public long? HostDomainId { get; set; }
    public string DomainShareId { get; set; }

    public long? RecipientAppListId { get; set; }

    public List<HostTaskIdentifier> ClosedTasks { get; set; }

    public List<DelegatedTaskInfo> DelegatedTasks { get; set; }

    /// <summary>
    /// Serializes the event, adds a trailing line break, then puts a backslash before each brace;
    /// for example {"Skip":0} becomes \{"Skip":0\} followed by a newline.
    /// </summary>
    public string ToEscapedJson()
    {
      StringBuilder bldr = new StringBuilder();
      bldr.AppendLine(JsonConvert.SerializeObject(this));
      bldr.Replace("{", @"\{");
      bldr.Replace("}", @"\}");
      return bldr.ToString();
    }

    /// <summary>
    /// Turns \{ and \} back into braces before deserializing; the trailing line break added here or
    /// by ToEscapedJson is whitespace that the JSON parser accepts.
    /// </summary>
    public static LogDataRequestEvent FromEscapedJson(string json)
    {
      StringBuilder bldr = new StringBuilder();
      bldr.AppendLine(json);
      bldr.Replace(@"\{", "{");
      bldr.Replace(@"\}", "}");
      return JsonConvert.DeserializeObject<LogDataRequestEvent>(bldr.ToString());
    }

    /// <summary>
    /// Gives true only when at least one entry has a non-blank HostTaskDomainKey and a positive
    /// HostTaskEntityId; a null or empty list gives false, as do entries such as ("", 5) or ("K",
    /// 0).
    /// </summary>
    public bool HasClosedTasks()
    {
      if (ClosedTasks == null || ClosedTasks.Any() == false)
        return false;

      return ClosedTasks.Any(d => string.IsNullOrWhiteSpace(d.HostTaskDomainKey) == false && d.HostTaskEntityId > 0);
    }
  }

  public class LogDataRequestResult<T>
  {
    public T[] Data { get; set; }

    public LogDataRequestEvent Event { get; set; }

    public long StaticMarker { get; set; }
  } 

  public class StaticAppListInfo
  {
    #region Public Properties

    /// <summary>
    /// AppList Key
    /// </summary>
    public string Key { get; set; }

    /// <summary>
    /// AppList Name
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Does the list support multi Select
    /// </summary>
    public bool IsMultiSelect { get; set; }

    /// <summary>
    /// Log Definition
    /// </summary>
    public LogDef LogDef { get; set; }
    
    /// <summary>
    /// Log Infos
    /// </summary>
    public List<LogInfo> LogInfos { get; set; }

    /// <summary>
    /// Type of the AppList
    /// </summary>
    public AppListType Type { get; set; }

    /// <summary>
    /// If the applist is shared via log model designer, the host domain Id for the applist.
    /// </summary>
    public long? HostDomainId { get;set; }

    /// <summary>
    /// If the applist is shared via log model designer, the host domain key for the applist.
    /// </summary>
    public string HostDomainKey { get;set; }

    /// <summary>
    /// If the applist is shared via log model designer, the id of the share on the host domain.
    /// </summary>
    public string DomainShareId { get;set; }

    /// <summary>
    /// If the applist is shared via log model designer, the recipient applist id.
    /// </summary>
    public long? RecipientAppListId { get;set; }

    /// <summary>
    /// True only for AppListType.Hosted.
    /// </summary>
    public bool IsSharedList { 
      get {
        return Type == AppListType.Hosted;
      }
    }

    public string HostedDomainsXml {get;set;}
    private HostedDomains _hostedDomains;
    /// <summary>
    /// Left out of JSON, so HostedDomainsXml is the serialized form. The getter parses that XML
    /// once, then returns the cached object, and gives null while the XML is null or empty.
    /// </summary>
    [JsonIgnore]
    public HostedDomains HostedDomains {
      get {
        if (_hostedDomains != null) {
          return _hostedDomains;
        }
        
        if (!string.IsNullOrEmpty(HostedDomainsXml)){
          PropertyCollection hostedDomainsProperties = new PropertyCollection(System.Xml.Linq.XElement.Parse(HostedDomainsXml), "HostedDomains");
          _hostedDomains = new HostedDomains(hostedDomainsProperties);
        }

        return _hostedDomains;

      }
      // Assigning a different object rewrites HostedDomainsXml from its Definition, and assigning
      // null clears the XML, so both forms stay in step.
      set {
        if (_hostedDomains != value) {
          _hostedDomains = value;
          if (_hostedDomains == null) {
            HostedDomainsXml = null;
          } else {
            HostedDomainsXml = _hostedDomains.Definition;
          }
        }
      }
    }

    #endregion

    #region Constructor(s)
    public StaticAppListInfo() { }

    /// <summary>
    /// Copies Key, Name, Type and IsMultiSelect and makes new LogDef and LogInfo objects over their
    /// Properties; toClone.LogDef and toClone.LogInfos must not be null, or this throws.
    /// </summary>
    public StaticAppListInfo(StaticAppListInfo toClone) 
    { 
      Key = toClone.Key;
      Name = toClone.Name;
      Type = toClone.Type;
      IsMultiSelect = toClone.IsMultiSelect;
      LogDef = new LogDef(toClone.LogDef.Properties);
      LogInfos = new List<LogInfo>();
      foreach (LogInfo li in toClone.LogInfos)
      {
        LogInfos.Add(new LogInfo(li.Properties));
      }
    }
    #endregion
  }

  public class StaticAppInfo
  {
    #region Public Properties
    private List<StaticAppListInfo> _listsInfo;
    public List<StaticAppListInfo> ListsInfo
    {
      get { return _listsInfo; }  
      set
      {
        _listsInfo = value;
      }
    }

    public string DefaultListKey { get; set; }
    #endregion

    #region Constructor(s)
    /// <summary>
    /// ListsInfo starts as an empty list, not null.
    /// </summary>
    public StaticAppInfo()
    {
      this.ListsInfo = new List<StaticAppListInfo>();
    }
    #endregion
  }

  /// <summary>
  /// Keeps Key and Value in Properties under those names, and each setter returns this, so calls
  /// can chain, as in new SearchCondition().Key(k).Value(v).
  /// </summary>
  public class SearchCondition : Propertied
  {
    public string Key() { return Properties.String("Key"); }
    public SearchCondition Key(string key) { Properties.String("Key", key); return this; }

    public string Value() { return Properties.String("Value"); }
    public SearchCondition Value(string value) { Properties.String("Value", value); return this; }

    public SearchCondition() : base("SearchCondition") { }
    public SearchCondition(PropertyCollection properties) : base(properties) { }
  }
}
