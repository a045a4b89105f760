/*
 * Wraps a property tree for an app's attribute groups, with fluent getters and setters over named
 * properties and a cached AttributeGroupCollection view of the AttributeGroups child.
 * onPropertiesSet rebuilds that view when the child exists, and AttributeGroup creates it lazily
 * when the first group is added. Both constructors make sure a ListName property exists,
 * defaulting it to an empty string. The lookup methods read the view through AttributeGroups(),
 * which falls back to a shared empty collection.
 */
using System.Linq;

using alnevan.galnelio.attributegroup;
using alnevan.galnelio.property;

namespace alnevan.galnelio.configuration
{
  public class AttributeGroupConfiguration : Propertied
  {
    private AttributeGroupCollection _attributeGroups;

    /// <summary>
    /// One instance is shared by all configurations and is returned by AttributeGroups() when none
    /// exist. Adding to the returned collection would therefore reach every instance;
    /// AttributeGroup is the way to add a group.
    /// </summary>
    private static AttributeGroupCollection _noAttributeGroups = new AttributeGroupCollection("App.AttributeGroups");

    #region Construction
    public AttributeGroupConfiguration()
      : base(Names.AttributeGroupConfiguration)
    {
      ListName(string.Empty);
    }

    /// <summary>
    /// An existing ListName is kept even when it is empty; only a missing one is added.
    /// </summary>
    public AttributeGroupConfiguration(PropertyCollection properties)
      : base(properties)
    {
      if (!properties.Contains(Names.ListName))
      {
        ListName(string.Empty);
      }
    }
    #endregion

    #region Member properties

    #region Member overrides

    /// <summary>
    /// When the new properties have no AttributeGroups child, nothing is assigned, so
    /// _attributeGroups keeps whatever it held before.
    /// </summary>
    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();
      PropertyCollection attributeGroupProperties = Properties.Properties(Names.AttributeGroups);
      if (attributeGroupProperties != null)
      {
        _attributeGroups = new AttributeGroupCollection(attributeGroupProperties);
      }
    }
    #endregion

    #region Quick access properties
    public long Id()
    {
      return Properties.Long(Names.Id);
    }

    public AttributeGroupConfiguration Id(long id)
    {
      Properties.Long(Names.Id, id);

      return this;
    }

    public long PartitionId()
    {
      return Properties.Long(Names.PartitionId);
    }

    public AttributeGroupConfiguration PartitionId(long partitionId)
    {
      Properties.Long(Names.PartitionId, partitionId);
      return this;
    }

    public AttributeGroupCollection AttributeGroups()
    {
      return _attributeGroups ?? _noAttributeGroups;
    }

    /// <summary>
    /// The first call creates the AttributeGroups child through Properties.New and wraps it. Later
    /// calls add to that same collection, so groups end up under the property tree.
    /// </summary>
    public AttributeGroupConfiguration AttributeGroup(AttributeGroup attributeGroup)
    {
      if (_attributeGroups == null)
      {
        _attributeGroups = new AttributeGroupCollection(Properties.New(Names.AttributeGroups));
      }
      _attributeGroups.Add(attributeGroup);
      return this;
    }

    public string AppName()
    {
      return Properties.String(Names.AppName);
    }

    public AttributeGroupConfiguration AppName(string appName)
    {
      Properties.String(Names.AppName, appName);
      return this;
    }

    public string ListName()
    {
      return Properties.String(Names.ListName);
    }

    public AttributeGroupConfiguration ListName(string listName)
    {
      Properties.String(Names.ListName, listName);
      return this;
    }

    /// <summary>
    /// This matches by name only, whether or not the group is enabled. HasAnyAttributeGroup below
    /// also requires IsEnabled.
    /// </summary>
    public bool HasAttributeGroup(string name)
    {
      return AttributeGroups().Any(ag => ag.Name() == name);
    }

    /// <summary>
    /// Example: if this configuration holds A (enabled) and B (disabled), checking {B, C} returns
    /// false, and checking {C, A} returns true on reaching A. An empty input returns false.
    /// </summary>
    public bool HasAnyAttributeGroup(AttributeGroupCollection attributeGroups)
    {
      foreach (AttributeGroup checkAttributeGroup in attributeGroups)
      {
        if (AttributeGroups().Any(ag => ag.Name() == checkAttributeGroup.Name() && ag.IsEnabled()))
        {
          return true;
        }
      }
      return false;
    }
    #endregion

    #endregion

    #region Member classes

    private static class Names
    {
      public const string AttributeGroupConfiguration = "AttributeGroupConfiguration";

      public const string AppName = "AppName";
      public const string ListName = "ListName";
      public const string AttributeGroups = "AttributeGroups";
      public const string Id = "Id";
      public const string PartitionId = "PartitionId";
    }
    #endregion
  }
}
