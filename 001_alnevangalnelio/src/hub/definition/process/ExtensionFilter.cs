/*
 * Filter named "Extension" whose only data is the Value it inherits from ReferenceFilter.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.process
{
  [Bindable(true)]
  public class ExtensionFilter : ReferenceFilter
  {
    internal static class Names
    {
      public const string Extension = "Extension";
    }

    /// <summary>
    /// The name must stay "Extension" so ReferenceFilterCollection can recreate this type.
    /// </summary>
    public ExtensionFilter() : base("Extension") { }

    public ExtensionFilter(PropertyCollection properties) : base(properties) { }
  }
}
