/*
 * Describes one path that a data link depends on, together with an EntityAttributeDataType for
 * that path. Both are stored as properties under an element named DependentPath.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.datalink
{
    [Bindable(true)]
    public class DataLinkDependentPath : alnevan.galnelio.property.Propertied
    {
        static class Names
        {
            public const string DependentPath = "DependentPath";
            public const string Path = "Path";
            public const string DataType = "DataType";
        }

        [Bindable(true)]
        [DisplayLabel]
        [PathEditor]
        public string Path() { return Properties.String(Names.Path); }
        /// <summary>
        /// Each setter returns the instance, so path and type can be set in one chain.
        /// </summary>
        public DataLinkDependentPath Path(string path) { Properties.String(Names.Path, path); return this; }

        [Bindable(true)]
        public EntityAttributeDataType DataType() { return Properties.EnumOrDefault(Names.DataType, EntityAttributeDataType.Default); }
        public DataLinkDependentPath DataType(EntityAttributeDataType dataType) { Properties.Enum(Names.DataType, dataType); return this; }

        public DataLinkDependentPath()
            : base(Names.DependentPath)
        {
        }

        public DataLinkDependentPath(alnevan.galnelio.property.PropertyCollection properties)
            : base(properties)
        {
        }
    }
}
