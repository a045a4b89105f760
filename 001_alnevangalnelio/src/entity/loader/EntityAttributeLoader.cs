/*
 * Converts a single entity attribute, including its typed value, to and from an XML element. Enum
 * fields are parsed with fallbacks. The value itself is delegated to a DataHelper, which reads or
 * writes it according to the attribute's DataType. On write, DefaultMode and Operation are emitted
 * only when they differ from Default, and the read side turns their absence back into Default.
 */
using alnevan.galnelio.data;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.entity.loader
{
    public class EntityAttributeLoader
        : LoaderBase<EntityAttribute>
    {
        /// <summary>
        /// Reads and writes the typed Value; it is built with the session when one is given, and
        /// without one otherwise.
        /// </summary>
        protected DataHelper _dataHelper;
        
        public EntityAttributeLoader()
            : base(Xml.Attribute, Xml.Attributes)
        {
            _dataHelper = new DataHelper();
        }

        public EntityAttributeLoader(SessionInstance session)
            : base(Xml.Attribute, Xml.Attributes, session)
        {
            _dataHelper = new DataHelper(session);
        }

        protected override void createFromXml(XElement entityAttributeXml, EntityAttribute entityAttribute)
        {
            entityAttribute.Name = entityAttributeXml.GetString(Xml.Name);
            // Null is the fallback for DataType. DataType must be set before Value is read below,
            // because the DataHelper uses it to decide how to read the value.
            entityAttribute.DataType = EnumHelper<EntityAttributeDataType>.Parse(entityAttributeXml.GetString(Xml.DataType), EntityAttributeDataType.Null);
            entityAttribute.DataState = EnumHelper<DataState>.Parse(entityAttributeXml.GetString(Xml.DataState), DataState.Default);
            entityAttribute.DataInputSource = EnumHelper<DataInputSource>.Parse(entityAttributeXml.GetString(Xml.DataInputSource), DataInputSource.Default);
            // Unlike the fields above, a missing ReferenceType is replaced by the string "Default"
            // before parsing, and no fallback enum value is given.
            entityAttribute.ReferenceType = EnumHelper<EntityReferenceType>.Parse(entityAttributeXml.GetString(Xml.ReferenceType, "Default"));
            entityAttribute.Value = _dataHelper.GetDataFromXml(entityAttribute.DataType, entityAttributeXml);
            entityAttribute.DefaultMode = entityAttributeXml.GetEnum<DefaultModeType>(Xml.DefaultMode, DefaultModeType.Default);
            entityAttribute.Operation = entityAttributeXml.GetEnum<EntityAttributeOperationType>(Xml.Operation, EntityAttributeOperationType.Default);
        }

        protected override void createXml(EntityAttribute entityAttribute, XElement entityAttributeXml)
        {
            entityAttributeXml.SetValue(Xml.Name, entityAttribute.Name);
            entityAttributeXml.SetValue(Xml.DataType, entityAttribute.DataType.ToString());
            entityAttributeXml.SetValue(Xml.DataState, entityAttribute.DataState.ToString(), "Default");
            entityAttributeXml.SetValue(Xml.DataInputSource, entityAttribute.DataInputSource.ToString(), "Default");
            entityAttributeXml.SetValue(Xml.ReferenceType, entityAttribute.ReferenceType.ToString(), "Default");
            // Example: an attribute whose DefaultMode is Default writes no DefaultMode attribute,
            // and reading that element yields Default again through the fallback in createFromXml.
            if (entityAttribute.DefaultMode != DefaultModeType.Default)
            {
                entityAttributeXml.SetValue(Xml.DefaultMode, entityAttribute.DefaultMode.ToString());
            }
            if (entityAttribute.Operation != EntityAttributeOperationType.Default)
            {
                entityAttributeXml.SetValue(Xml.Operation, entityAttribute.Operation, EntityAttributeOperationType.Default);
            }
            // Written with the same DataType that createFromXml uses to read the value back, so
            // both sides agree on its format.
            _dataHelper.SetXmlFromData(entityAttribute.DataType, entityAttribute.Value, entityAttributeXml);
        }

        /// <summary>
        /// Element and attribute names of an entity attribute value.
        /// </summary>
        public static class Xml
        {
            public const string Attribute = "Attribute";
            public const string Attributes = "Attributes";
            public const string DataInputSource = "DataInputSource";
            public const string DataState = "DataState";
            public const string DataType = "DataType";
            public const string DefaultMode = "DefaultMode";
            public const string Name = "Name";
            public const string Operation = "Operation";
            public const string ReferenceType = "ReferenceType";
        }
    }
}
