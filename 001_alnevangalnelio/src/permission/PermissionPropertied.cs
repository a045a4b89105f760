/*
 * Exposes a permission as a fluent wrapper over a PropertyCollection. Each reader method pulls a
 * named entry and falls back to a fixed default, while each overload taking an argument writes the
 * entry and returns this, so setters can be chained. The chained permission lives as a nested
 * collection under "OperatorPermission". ApplyLoaderTransformationFromParent builds a permission
 * from a string held by a parent element's permissions child, renaming a Permissions child first
 * through shim.
 */
using System.ComponentModel;
using alnevan.generators;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.permission
{
    [StringProperty("Name")]
    [Property<PermissionOperation>("Operation")]
    [Property<PermissionType>("Type")]
    [Property<PermissionMode>("Mode")]
    [Bindable(true)]
    public class PermissionPropertied : Propertied, IBuild
    {
        [Bindable(true)]
        public PermissionOperator Operator()
        {
            // Unknown is the fallback when the collection holds no usable Operator entry.
            return Properties.EnumOrDefault<PermissionOperator>("Operator", PermissionOperator.Unknown);
        }

        public PermissionPropertied Operator(PermissionOperator @operator)
        {
            Properties.Enum("Operator", @operator);

            return this;
        }


        [Bindable(true)]
        public PermissionPropertied OperatorPermission()
        {


            // Each call wraps the nested collection in a new PermissionPropertied, so callers get
            // a fresh wrapper rather than a cached one.
            return new PermissionPropertied(Properties.Properties("OperatorPermission"));
        }

        public PermissionPropertied OperatorPermission(PermissionPropertied operatorPermission)
        {
            var temp=new PermissionPropertied(Properties.Properties("OperatorPermission", operatorPermission.Properties));
            return this;
        }


        public static PermissionPropertied ApplyLoaderTransformationFromParent(XElement parentXml, XName actionPermission)
        {
            // The name is read from the Permissions child, renamed by shim, or else from an
            // existing EntityDef.Permissions child. The result is fixed to Unknown operation,
            // Operation type and Allow mode, the same values as the shortcut in
            // PermissionLoader.CreateFromParentXml.
            var name = (shim(parentXml) ?? parentXml.Element("EntityDef.Permissions")).GetString(actionPermission);
            return new PermissionPropertied().Name(name).Operation(PermissionOperation.Unknown).Type(PermissionType.Operation).Mode(PermissionMode.Allow);
        }

        public XElement ApplyLoaderTransformation(PermissionPropertied permission, XName actionPermission)
        {
            var xparentpermission = new XElement("permission");

            return null;
        }

        /// <summary>
        /// Renames the child in place inside the caller's tree, so a second call on the same parent
        /// finds no Permissions child and returns null.
        /// </summary>
        public static XElement shim(XElement element)
        {
            var xml=element.Element("Permissions");
            if (xml != null) xml.Name = "EntityDef.Permissions";
            return xml;
        }

        public PermissionPropertied() : base("PermissionPropertied")
        {
        }

        public PermissionPropertied(PropertyCollection properties) : base(properties)
        {
        }

        [Bindable(true)]
        public string Name()
        {
            return Properties.String("Name");
        }

        public PermissionPropertied Name(string name)
        {
            Properties.String("Name", name);

            return this;
        }

        [Bindable(true)]
        public PermissionOperation Operation()
        {
            // PermissionLoader falls back to Unknown for a missing operation, but this reader
            // returns Invoke when the entry is absent.
            return Properties.EnumOrDefault<PermissionOperation>("Operation", PermissionOperation.Invoke);
        }

        public PermissionPropertied Operation(PermissionOperation operation)
        {
            Properties.Enum("Operation", operation);

            return this;
        }

        [Bindable(true)]
        public PermissionType Type()
        {
            return Properties.EnumOrDefault<PermissionType>("Type", PermissionType.Unknown);
        }

        public PermissionPropertied Type(PermissionType type)
        {
            Properties.Enum("Type", type);

            return this;
        }

        [Bindable(true)]
        public PermissionMode Mode()
        {
            // Allow matches the loader's fallback for a missing Mode.
            return Properties.EnumOrDefault<PermissionMode>("Mode", PermissionMode.Allow);
        }

        public PermissionPropertied Mode(PermissionMode mode)
        {
            Properties.Enum("Mode", mode);

            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
        }

        void IBuild.Prepare()
        {
        }
    }
}
