/*
 * Converts Permission objects to and from XML for the LoaderBase framework, using the element
 * names in PermissionXml. createFromXml reads name, mode, operation and type with fallbacks, then
 * follows a nested And or Or block through CreateFromXml to build the chain one level at a time.
 * createXml writes the reverse and leaves out Type and Operation when they equal the reader's
 * fallbacks. CreateFromParentXml lets a parent element either name a permission by string or hold
 * a full permission element.
 */
using System;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.permission;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.permission.loader
{
    public class PermissionLoader : LoaderBase<Permission>
    {
        public PermissionLoader() : base(PermissionXml.Permission, PermissionXml.Permissions)
        {

        }

        public PermissionLoader(SessionInstance session) : base(PermissionXml.Permission, PermissionXml.Permissions, session)
        {

        }

        public Permission CreateFromParentXml(XElement parentXml, XName actionpermission)
        {
            // A non-empty string under actionpermission becomes the name of a plain Allow rule of
            // type Operation with Unknown operation. Only when that string is empty or missing
            // does the code look for a child element of the same name to parse fully, and it
            // returns null if there is none.
            var permName = parentXml.GetString(actionpermission);
            if (! string.IsNullOrEmpty(permName))
            {

                 return new Permission()
                 {
                     Name = permName,
                     Operation = PermissionOperation.Unknown,
                     Type = PermissionType.Operation,
                     Mode = PermissionMode.Allow
                 };
            }
            var element = parentXml.Element(actionpermission);

            return element != null ? CreateFromXml(element) : null;
        }

        protected override void createFromXml(XElement permissionXml, Permission permission)
        {
            // Each parse gets its own fallback: Mode becomes Allow, Operation becomes Unknown and
            // Type becomes Operation.
            var name = permissionXml.GetString(PermissionXml.Name);
            var mode = EnumHelper<PermissionMode>.Parse(permissionXml.GetString(PermissionXml.Mode), PermissionMode.Allow);
            var operation = EnumHelper<PermissionOperation>.Parse(permissionXml.GetString(PermissionXml.Operation), PermissionOperation.Unknown);
            var type = EnumHelper<PermissionType>.Parse(permissionXml.GetString(PermissionXml.Type), PermissionType.Operation);
            
            Permission operatorPermission = null;
            var @operator = PermissionOperator.Unknown;

            var and = permissionXml.Element(PermissionXml.And);
            if (and != null)
            {
                // Each Permission child replaces operatorPermission, so with three children only
                // the third is kept; an And block with no Permission child leaves the operator
                // Unknown.
                foreach (var element in and.Elements(PermissionXml.Permission))
                {
                    operatorPermission = CreateFromXml(element);
                    @operator = PermissionOperator.And;
                }
            }

            // The Or block is read after And, so when both are present the Or child and operator
            // replace what And set.
            var or = permissionXml.Element(PermissionXml.Or);
            if (or != null)
            {
                foreach (var element in or.Elements(PermissionXml.Permission))
                {
                    operatorPermission = CreateFromXml(element);
                    @operator = PermissionOperator.Or;
                }
            }

            permission.Name = name;
            permission.Operation = operation;
            permission.Operator = @operator;
            permission.OperatorPermission = operatorPermission;
            permission.Type = type;
            permission.Mode = mode;
        }

        protected override void createXml(Permission permission, XElement permissionXml)
        {
            // Type is written only when it is not Operation, and Operation only when it is not
            // Unknown. Both match the reader's fallbacks, so omitted values read back unchanged.
            if (permission.Type != PermissionType.Operation)
                permissionXml.SetValue(PermissionXml.Type, permission.Type.ToString());

            permissionXml.SetValue(PermissionXml.Mode, permission.Mode, PermissionMode.Allow);
            permissionXml.SetValue(PermissionXml.Name, permission.Name);

            if (permission.Operation != PermissionOperation.Unknown)
                permissionXml.SetValue(PermissionXml.Operation, permission.Operation.ToString());

            // A chain is written only under the block named by Operator, so a chained permission
            // whose Operator is Unknown is not written.
            if (permission.OperatorPermission != null && permission.Operator == PermissionOperator.And)
            {
                var andElement = new XElement("And");
                // The chained permission is written as a Permission element, which the reader
                // expects inside And and Or.
                var operatorPermissionElement = CreateXml(permission.OperatorPermission, PermissionXml.Permission);

                andElement.Add(operatorPermissionElement);
                permissionXml.Add(andElement);
            }

            if (permission.OperatorPermission != null && permission.Operator == PermissionOperator.Or)
            {
                var orElement = new XElement("Or");
                var operatorPermissionElement = CreateXml(permission.OperatorPermission, PermissionXml.Permission);

                orElement.Add(operatorPermissionElement);
                permissionXml.Add(orElement);

            }
        }

    }
}
