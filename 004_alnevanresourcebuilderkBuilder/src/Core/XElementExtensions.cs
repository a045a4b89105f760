/*
 * Adds an attribute only when its value is non-null, and returns the new attribute, or null when
 * nothing was added.
 */
using System.Xml.Linq;

namespace alnevan.resourcebuilder.kBuilder.Core
{
    public static class XElementExtensions
    {
        public static XAttribute AddAttribute(this XElement element, XName name, object value)
        {
            if (value == null)
            {
                return null;
            }

            // XAttribute converts the value to its string form.
            var attribute = new XAttribute(name, value);

            element.Add(attribute);

            return attribute;
        }
    }

}
