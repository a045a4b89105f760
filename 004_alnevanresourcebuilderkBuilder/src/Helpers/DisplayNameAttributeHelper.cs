/*
 * Finds the DisplayName attribute text for an object's class, or for one of its properties,
 * starting at the object's runtime type and moving up to its base types.
 */
using Caliburn.Micro;
using System;
using System.ComponentModel;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Helpers
{
    public static class DisplayNameAttributeHelper
    {
        public static string GetDisplayName(object obj, string propertyName = null)
        {
            string displayName;
            Type controlType = obj.GetType();
            // Checks the runtime type first and stops before System.Object, returning null when no
            // level has a non-empty name; obj must not be null.
            do
            {
                displayName = GetDisplayNameForType(controlType, propertyName);
                controlType = controlType.BaseType;
            } while (controlType != typeof(Object) && String.IsNullOrEmpty(displayName));

            return displayName;
        }

        private static string GetDisplayNameForType(Type type, string propertyName)
        {
            // A null propertyName reads the attribute on the class itself; otherwise the public
            // property is looked up by name on each level, giving null if that level lacks it.
            return propertyName == null ? type.GetAttributes<DisplayNameAttribute>(false).SingleOrDefault()?.DisplayName : type.GetProperty(propertyName)?.GetAttributes<DisplayNameAttribute>(false).SingleOrDefault()?.DisplayName;
        }
    }
}
