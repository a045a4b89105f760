/*
 * A display-name attribute that looks up its text in the application's resource strings, using
 * keys ending in "_DisplayName". The key is built from a resource type, a name or both. An empty
 * or missing resource falls back to the base display name. GetDisplayName reads the attribute from
 * a type or one of its properties and climbs the base types until a non-empty name appears.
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
  public class LocalizedDisplayNameAttribute : DisplayNameAttribute
  {
    #region Data

    private Type resourceType_;
    private string resourceName_;

    #endregion


    #region Constructors

    public LocalizedDisplayNameAttribute(Type resourceType)
    {
      resourceType_ = resourceType;
    }

    public LocalizedDisplayNameAttribute(string name)
    {
      resourceName_ = name;
    }

    public LocalizedDisplayNameAttribute(Type resourceType, string resourceName)
    {
      resourceType_ = resourceType;
      resourceName_ = resourceName;
    }

    #endregion

    #region Properties

    public override string DisplayName
    {
      get
      {
        if (resourceType_ != null)
        {
          // Same key scheme as the description attribute, with the namespace
          // "alnevan.resourcebuilder.kBuilder." (33 characters) dropped from the type name.
          var rootClassName = resourceType_.FullName.Remove(0, 33).Replace('.', '_').Split('`')[0];
          // For example, a trimmed type name of "Core_Foo" with resource name "Size" gives
          // "Core_Foo_Size_DisplayName". Without a name it gives "Core_Foo_DisplayName".
          var propertyName = resourceName_ != null ? rootClassName + "_" + resourceName_ + "_DisplayName" : rootClassName + "_DisplayName";

          var result = Properties.Resources.ResourceManager.GetString(propertyName);
          if (!string.IsNullOrEmpty(result))
            return result;
        }
        else if (resourceName_ != null)
        {
          // With only a name, "Size" looks up "Size_DisplayName".
          var result = Properties.Resources.ResourceManager.GetString(resourceName_ + "_DisplayName");
          if (!string.IsNullOrEmpty(result))
            return result;
        }

        // The base attribute was built without a name, so this returns an empty string when no
        // resource matched.
        return base.DisplayName;
      }
    }


    public static string GetDisplayName(object obj, string propertyName = null)
    {
      string displayName;
      Type type = obj.GetType();

      do
      {
        // The search starts at the object's runtime type and ends before System.Object. It
        // continues past types that yield null or an empty string.
        displayName = GetDisplayNameForType(type, propertyName);
        type = type.BaseType;
      }
      while (type != typeof(object) && string.IsNullOrEmpty(displayName));

      return displayName;
    }


    private static string GetDisplayNameForType(Type type, string propertyName)
    {
      if (propertyName != null)
      {
        // Yields null when the property is missing; throws when it carries the attribute more than once.
        return type.GetProperty(propertyName)?.GetAttributes<LocalizedDisplayNameAttribute>(false).SingleOrDefault()?.DisplayName;
      }
      else
      {
        // Only attributes declared directly on this type are read, since the loop above walks the
        // base types itself.
        return type.GetAttributes<LocalizedDisplayNameAttribute>(false).SingleOrDefault()?.DisplayName;

      }
    }

    #endregion

  }
}
