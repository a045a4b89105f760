/*
 * A description attribute whose text comes from the application's resource strings. The key is
 * built from a resource type, a resource name or both, and always ends in "_Description". A
 * missing or empty resource falls back to the base description. GetDescription reads the attribute
 * from an object's type, or from one of its properties, and walks up the base types until it finds
 * a non-empty description.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Resources;

using Caliburn.Micro;

namespace alnevan.resourcebuilder.kBuilder.Core
{
  public class LocalizedDescriptionAttribute : DescriptionAttribute
  {
    #region Data

    private Type resourceType_;
    private string resourceName_;

    #endregion


    #region Constructors

    public LocalizedDescriptionAttribute(string resourceName)
    {
      resourceName_ = resourceName;
    }

    public LocalizedDescriptionAttribute(Type resourceType)
    {
      resourceType_ = resourceType;
    }

    public LocalizedDescriptionAttribute(Type resourceType, string resourceName)
    {
      resourceType_ = resourceType;
      resourceName_ = resourceName;
    }

    #endregion

    #region Properties

    public override string Description
    {
      get
      {
        if (resourceType_ != null)
        {
          // Drops the namespace "alnevan.resourcebuilder.kBuilder." (33 characters) from the full
          // type name, turns dots into underscores and cuts generic arity, e.g. "X.Y`1" becomes "X_Y".
          var rootClassName = resourceType_.FullName.Remove(0, 33).Replace('.', '_').Split('`')[0];
          // For example, a trimmed type name of "Core_Foo" with resource name "Size" gives the key
          // "Core_Foo_Size_Description". Without a name it gives "Core_Foo_Description".
          var propertyName = resourceName_ != null ? rootClassName + "_" + resourceName_ + "_Description" : rootClassName + "_Description";

          var result = Properties.Resources.ResourceManager.GetString(propertyName);
          if (!string.IsNullOrEmpty(result))
          {
            return result;
          }
        }
        else if (resourceName_ != null)
        {
          // Without a type, the name alone forms the key, so "Size" looks up "Size_Description".
          var result = Properties.Resources.ResourceManager.GetString(resourceName_ + "_Description");
          if (!string.IsNullOrEmpty(result))
            return result;
        }

        // No constructor passes a description to the base class, so a missing resource yields an
        // empty string.
        return base.Description;
      }
    }


    public static string GetDescription(object obj, string propertyName = null)
    {
      string description;
      Type type = obj.GetType();

      do
      {
        // The object's own type is checked first, and the loop stops before System.Object. An
        // empty result keeps it climbing, so a derived type without the attribute takes its base
        // type's text. A null obj throws.
        description = GetDescriptionForType(type, propertyName);
        type = type.BaseType;
      }
      while (type != typeof(object) && string.IsNullOrEmpty(description));

      return description;
    }


    private static string GetDescriptionForType(Type type, string propertyName)
    {
      if (propertyName != null)
      {
        // GetProperty returns null for an unknown name, which yields no description; more than one
        // attribute throws.
        return type.GetProperty(propertyName)?.GetAttributes<LocalizedDescriptionAttribute>(false).SingleOrDefault()?.Description;
      }
      else
      {
        // Passing false reads only the attributes declared directly on this type, because the
        // caller's loop already handles inheritance. More than one such attribute makes
        // SingleOrDefault throw.
        return type.GetAttributes<LocalizedDescriptionAttribute>(false).SingleOrDefault()?.Description;

      }
    }

    #endregion

  }
}
