/*
 * Base for settings objects stored under the name "Settings", typed to their concrete settings
 * class.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
  public abstract class TypedSettings<T> : Propertied, ITypedSettings<T> where T : Propertied
  {
    public TypedSettings() : base(Names.Settings)
    {
    }

    public TypedSettings(PropertyCollection properties) : base(properties)
    {
    }

    public virtual T ResolveSettings(IRuntimeContext context, Action<T> onResolved)
    {
      // The base version hands the instance itself, cast with as (null if it is not a T), to the
      // callback and returns null.
      onResolved?.Invoke(this as T);
      return null;
    }

    public static class Names
    {
      public const string Settings = "Settings";
    }
  }
}
