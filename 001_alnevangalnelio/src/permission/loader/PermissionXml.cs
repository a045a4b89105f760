/*
 * Collects the XML element names shared by the permission reader and writer, so both sides use the
 * same spelling. Each name is an XName with no namespace.
 */
using System.Xml.Linq;

namespace alnevan.galnelio.permission.loader
{
    public static class PermissionXml
    {
        public static readonly XName And = "And";
        public static readonly XName Name = "Name";
        public static readonly XName Operation = "Operation";
        public static readonly XName Or = "Or";
        public static readonly XName Permission = "Permission";
        public static readonly XName Permissions = "Permissions";
        public static readonly XName ViewPermission = "ViewPermission";
        public static readonly XName EditPermission = "EditPermission";
        public static readonly XName Type = "Type";
        public static readonly XName Mode = "Mode";
    }
}
