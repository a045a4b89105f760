using System.Reflection;

namespace alnevan.galnelio.utility
{
    public static class PropertyValueExtensions
    {
        /// <summary>
        /// The value of the object's public instance property of that name; null for a null object
        /// or a name it has no property for.
        /// </summary>
        public static object GetPropertyValue(this object obj, string propertyName)
        {
            if (obj == null || string.IsNullOrEmpty(propertyName))
            {
                return null;
            }
            var property = obj.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
            return property == null || property.GetIndexParameters().Length > 0 ? null : property.GetValue(obj);
        }
    }
}
