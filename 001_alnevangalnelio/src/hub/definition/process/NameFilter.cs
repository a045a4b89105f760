/*
 * Name filter that adds a match Type, stored under the "Type" key, to the inherited Value.
 */
using alnevan.galnelio.property;
using System;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.process
{
  [Bindable(true)]
  public class NameFilter : ReferenceFilter
  {
    internal static class Names
    {
      public const string Name = "Name";

      public const string Type = "Type";
    }

    [Bindable(true)]
    public NameFilterType Type() => Properties.EnumOrDefault(Names.Type, NameFilterType.Contains);

    public NameFilter Type(NameFilterType type)
    {
      Properties.Enum(Names.Type, type);
      return this;
    }

    /// <summary>
    /// Names.Name is "Name", the case ReferenceFilterCollection switches on to rebuild a
    /// NameFilter.
    /// </summary>
    public NameFilter() : base(Names.Name) { }

    public NameFilter(PropertyCollection properties) : base(properties) { }
  }
}
