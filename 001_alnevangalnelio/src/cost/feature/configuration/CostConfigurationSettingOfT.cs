using System;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.cost.feature.configuration
{
  /// <summary>
  /// Base for settings keyed by an enum entry type, which each subclass supplies.
  /// </summary>
  public abstract class CostConfigurationSetting<T>
    : CostConfigurationSetting
        where T : Enum
  {
    public abstract
    T
    EntryType();

    /// <summary>
    /// The default setter ignores its argument and stores nothing; subclasses that keep the entry
    /// type must override it.
    /// </summary>
    public virtual
    CostConfigurationSetting<T>
    EntryType(T entryType)
    {
      return this;
    }

    /// <summary>Parameterless constructor to prevent instantiation of "Properties" object without specifying name.</summary>
    public CostConfigurationSetting()
      : base(Names.ConfigurationSetting)
    { }

    public CostConfigurationSetting(String name)
      : base(name)
    { }

    /// <summary>Constructs the class initializing values from "Properties" object.</summary>
    /// <param name="properties">The properties object.</param>
    public CostConfigurationSetting(PropertyCollection properties)
      : base(properties)
    { }
  }
}
