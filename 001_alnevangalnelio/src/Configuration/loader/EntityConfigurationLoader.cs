/*
 * Converts an EntityConfiguration to and from XML. The configuration holds a key, a list name, an
 * entity definition name and a tree of attribute configurations. Both public methods handle the
 * top-level fields, then hand each attribute to a protected recursive helper. For Entity-typed
 * attributes, that helper either reads data-load settings or descends into nested attribute
 * configurations. Reading accepts both the current AttributeConfigurations wrapper and the older
 * AttributeConfigs one, while writing always produces the current form, so saving a loaded file
 * moves it to the newer layout.
 */
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.entity;
using System;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.property;

namespace alnevan.galnelio.configuration.loader
{
    public class EntityConfigurationLoader
    {
        /// <summary>
        /// Builds an EntityConfiguration from its element. When no attribute wrapper is present,
        /// the result has an empty attribute list rather than an error.
        /// </summary>
        public EntityConfiguration CreateFromXml(XElement entityConfigurationXml)
        {
            EntityConfiguration entityConfig = new EntityConfiguration();
            EntityKeyLoader entityKeyLoader = new EntityKeyLoader();
            if (entityConfigurationXml.Element("Key") != null)
            {
                entityConfig.Key = entityKeyLoader.CreateFromXml(entityConfigurationXml.Element("Key"));
            }
            else
            {
                // An empty key is substituted so that CreateXml, which writes Key without a null
                // check, can serialize the result.
                entityConfig.Key = new EntityKey();
            }
            entityConfig.ListName = entityConfigurationXml.GetString("ListName");
            entityConfig.EntityDefName = entityConfigurationXml.GetString("EntityDefName");

            XElement attributeConfigsXml = entityConfigurationXml.Element("AttributeConfigurations");
            // The current wrapper name takes precedence. The legacy name is consulted only when
            // AttributeConfigurations is absent, so a document containing both uses only the new
            // one.
            if (attributeConfigsXml == null)
            {
                //check for old param name for backwards compatibility
                if (entityConfigurationXml.Element("AttributeConfigs") != null)
                {
                    attributeConfigsXml = entityConfigurationXml.Element("AttributeConfigs");
                    // In the legacy wrapper, every child element is treated as an attribute
                    // configuration whatever its name. The current wrapper below reads only
                    // AttributeConfiguration children and ignores anything else.
                    foreach (var attributeXml in attributeConfigsXml.Elements())
                    {
                        entityConfig.AttributeConfigs.Add(createEntityAttributeConfigurationFromXml(attributeXml));
                    }
                }
            }
            else
            {
                foreach (var attributeXml in attributeConfigsXml.Elements("AttributeConfiguration"))
                {
                    entityConfig.AttributeConfigs.Add(createEntityAttributeConfigurationFromXml(attributeXml));
                }
            }
            return entityConfig;
        }

        /// <summary>
        /// Writes the configuration under the current names only. The attribute wrapper is added
        /// only when there is at least one attribute, which the reader handles as an empty list.
        /// </summary>
        public XElement CreateXml(EntityConfiguration entityConfiguration)
        {
            XElement entityConfigurationXml = new XElement("EntityConfiguration");
            EntityKeyLoader entityKeyLoader = new EntityKeyLoader();
            entityConfigurationXml.Add(entityKeyLoader.CreateXml(entityConfiguration.Key));
            entityConfigurationXml.SetValue("EntityDefName", entityConfiguration.EntityDefName);
            entityConfigurationXml.SetValue("ListName", entityConfiguration.ListName);
            // The null check lets a configuration whose AttributeConfigs was cleared to null still
            // be written, just without attributes.
            if (entityConfiguration.AttributeConfigs != null && entityConfiguration.AttributeConfigs.Any())
            {
                XElement attributeConfigs = new XElement("AttributeConfigurations");
                foreach (var attributeConfiguration in entityConfiguration.AttributeConfigs)
                {
                    attributeConfigs.Add(createEntityAttributeConfigurationXml(attributeConfiguration));
                }
                entityConfigurationXml.Add(attributeConfigs);
            }
            return entityConfigurationXml;
        }

        #region Create Attribute XML
        /// <summary>
        /// Reads one attribute configuration, calling itself for each nested child of an
        /// Entity-typed attribute. The result is a tree of any depth that mirrors the XML nesting.
        /// </summary>
        protected EntityAttributeConfiguration createEntityAttributeConfigurationFromXml(XElement entityAttributeConfigurationXml)
        {
            EntityAttributeConfiguration entityAttributeConfiguration = new EntityAttributeConfiguration();
            EntityKeyLoader entityKeyLoader = new EntityKeyLoader();
            // Key is set only when a Key child exists; there is no empty-key fallback here.
            // createEntityAttributeConfigurationXml writes Key unconditionally.
            if (entityAttributeConfigurationXml.Element("Key") != null)
            {
                entityAttributeConfiguration.Key = entityKeyLoader.CreateFromXml(entityAttributeConfigurationXml.Element("Key"));
            }

            XElement defaultValueXml = entityAttributeConfigurationXml.Element("DefaultValue");
            if (defaultValueXml != null)
            {
                DefaultValueLoader defaultValueLoader = new DefaultValueLoader();
                entityAttributeConfiguration.DefaultValue = defaultValueLoader.CreateFromXml(defaultValueXml);
            }

            string dataTypeString = entityAttributeConfigurationXml.GetString("DataType");
            // A missing or blank DataType leaves the property at its class default. A present but
            // unrecognized value falls back to EntityAttributeDataType.Default through EnumHelper.
            if (!string.IsNullOrEmpty(dataTypeString))
            {
                entityAttributeConfiguration.DataType = EnumHelper<EntityAttributeDataType>.Parse(dataTypeString, EntityAttributeDataType.Default);
            }

            entityAttributeConfiguration.Description = entityAttributeConfigurationXml.GetString("Description");
            entityAttributeConfiguration.EntityDefAttributeName = entityAttributeConfigurationXml.GetString("EntityDefAttributeName");
            entityAttributeConfiguration.IsRequired = entityAttributeConfigurationXml.GetBool("IsRequired");
            entityAttributeConfiguration.IsMultiLineInConfig = entityAttributeConfigurationXml.GetBool("IsMultiLineInConfig");
            entityAttributeConfiguration.IsXMLValue = entityAttributeConfigurationXml.GetBool("IsXMLValue");
            entityAttributeConfiguration.Label = entityAttributeConfigurationXml.GetString("Label");
            entityAttributeConfiguration.MaxLength = entityAttributeConfigurationXml.GetLong("MaxLength");
            entityAttributeConfiguration.IsConfigurable = entityAttributeConfigurationXml.GetBool("IsConfigurable");
            entityAttributeConfiguration.IsDefaultSetting = entityAttributeConfigurationXml.GetBool("IsDefaultSetting");
            entityAttributeConfiguration.IsUniqueInHierarchy = entityAttributeConfigurationXml.GetBool("IsUniqueInHierarchy");
            entityAttributeConfiguration.LinkedEntityDefName = entityAttributeConfigurationXml.GetString("LinkedEntityDefName");
            entityAttributeConfiguration.LookupListName = entityAttributeConfigurationXml.GetString("LookupListName");

            var tokensXml = entityAttributeConfigurationXml.Element("Tokens");
            if (tokensXml != null)
            {
                // The raw Tokens element is wrapped in a PropertyCollection, and that collection
                // is wrapped in an AttributeTokenCollection. The writer reverses this through
                // Tokens.Properties.CreateXml.
                PropertyCollection tokensProperties = new PropertyCollection(tokensXml);
                entityAttributeConfiguration.Tokens = new AttributeTokenCollection(tokensProperties);
            }

            // Data-load settings and nested attributes are considered only for Entity-typed
            // attributes. For every other type, both DataLoadSettings and Attributes in the XML
            // are ignored.
            EntityAttributeDataType dataType = entityAttributeConfiguration.DataType;
            if (dataType == EntityAttributeDataType.Entity)
            {
                XElement dataLoadSettingsXml = entityAttributeConfigurationXml.Element("DataLoadSettings");
                // DataLoadSettings takes precedence over nested Attributes. If both are present,
                // the Attributes children are never read.
                if (dataLoadSettingsXml != null)
                {
                    DataLoadSettings dataLoadSettings = new DataLoadSettings();
                    dataLoadSettings.DisplayAttribute = dataLoadSettingsXml.GetString("DisplayAttribute");
                    dataLoadSettings.OneToMany = dataLoadSettingsXml.GetBool("OneToMany");
                    dataLoadSettings.DataSource = dataLoadSettingsXml.GetString("DataSource");
                    dataLoadSettings.FilterParameter = dataLoadSettingsXml.GetString("FilterParameter");

                    entityAttributeConfiguration.DataLoadSettings = dataLoadSettings;

                    // This override must run after IsXMLValue is read above, otherwise the stored
                    // flag would overwrite it. For example, IsXMLValue false with OneToMany true
                    // ends with IsXMLValue true.
                    if (dataLoadSettings.OneToMany)
                    {
                        entityAttributeConfiguration.IsXMLValue = true;
                    }
                }
                else
                {
                    XElement attributesXml = entityAttributeConfigurationXml.Element("Attributes");
                    if (attributesXml != null)
                    {
                        // Each nested AttributeConfiguration goes through the same method, so its
                        // own DataType decides again whether it has settings or further children.
                        foreach (var childEntityAttributeConfigurationXml in attributesXml.Elements("AttributeConfiguration"))
                        {
                            entityAttributeConfiguration.Attributes.Add(createEntityAttributeConfigurationFromXml(childEntityAttributeConfigurationXml));
                        }
                    }
                }
            }

            return entityAttributeConfiguration;          
        }

        /// <summary>
        /// Writes one attribute configuration, calling itself for nested children. It follows the
        /// same rules as the reader, so a written tree reads back to the same shape.
        /// </summary>
        protected XElement createEntityAttributeConfigurationXml(EntityAttributeConfiguration entityAttributeConfiguration)
        {
            XElement entityAttributeConfigurationXml = new XElement("AttributeConfiguration");
            EntityKeyLoader entityKeyLoader = new EntityKeyLoader();
            // Key is written even when it was never set by the reader. This relies on
            // EntityKeyLoader.CreateXml accepting whatever Key holds.
            entityAttributeConfigurationXml.Add(entityKeyLoader.CreateXml(entityAttributeConfiguration.Key));

            if (entityAttributeConfiguration.DefaultValue != null)
            {
                DefaultValueLoader defaultValueLoader = new DefaultValueLoader();
                var defaultValueXml = defaultValueLoader.CreateXml(entityAttributeConfiguration.DefaultValue);
                entityAttributeConfigurationXml.Add(defaultValueXml);
            }

            entityAttributeConfigurationXml.SetValue("DataType", entityAttributeConfiguration.DataType, EntityAttributeDataType.Default);
            entityAttributeConfigurationXml.SetValue("Description", entityAttributeConfiguration.Description);
            entityAttributeConfigurationXml.SetValue("EntityDefAttributeName", entityAttributeConfiguration.EntityDefAttributeName);
            entityAttributeConfigurationXml.SetValue("IsRequired", entityAttributeConfiguration.IsRequired);
            entityAttributeConfigurationXml.SetValue("IsXMLValue", entityAttributeConfiguration.IsXMLValue);
            entityAttributeConfigurationXml.SetValue("Label", entityAttributeConfiguration.Label);
            entityAttributeConfigurationXml.SetValue("MaxLength", entityAttributeConfiguration.MaxLength);
            entityAttributeConfigurationXml.SetValue("IsConfigurable", entityAttributeConfiguration.IsConfigurable);
            entityAttributeConfigurationXml.SetValue("IsDefaultSetting", entityAttributeConfiguration.IsDefaultSetting);
            entityAttributeConfigurationXml.SetValue("IsUniqueInHierarchy", entityAttributeConfiguration.IsUniqueInHierarchy);
            entityAttributeConfigurationXml.SetValue("LinkedEntityDefName", entityAttributeConfiguration.LinkedEntityDefName);
            entityAttributeConfigurationXml.SetValue("LookupListName", entityAttributeConfiguration.LookupListName);
            entityAttributeConfigurationXml.SetValue("IsMultiLineInConfig", entityAttributeConfiguration.IsMultiLineInConfig);

            // Tokens are left out when null or empty. The reader then leaves Tokens at its
            // constructor value.
            if (entityAttributeConfiguration.Tokens != null && entityAttributeConfiguration.Tokens.Any())
            {
                var tokensXml = entityAttributeConfiguration.Tokens.Properties.CreateXml();
                entityAttributeConfigurationXml.Add(tokensXml);
            }

            // This branch follows the reader's precedence: DataLoadSettings is written if present,
            // and nested Attributes are written only otherwise. As a result, an attribute holding
            // both loses its children when saved.
            if (entityAttributeConfiguration.DataType == EntityAttributeDataType.Entity)
            {
                if (entityAttributeConfiguration.DataLoadSettings != null)
                {
                    var dataLoadSettingsXml = new XElement("DataLoadSettings");

                    dataLoadSettingsXml.SetValue("DisplayAttribute", entityAttributeConfiguration.DataLoadSettings.DisplayAttribute);
                    dataLoadSettingsXml.SetValue("DataSource", entityAttributeConfiguration.DataLoadSettings.DataSource);
                    dataLoadSettingsXml.SetValue("OneToMany", entityAttributeConfiguration.DataLoadSettings.OneToMany);
                    dataLoadSettingsXml.SetValue("FilterParameter", entityAttributeConfiguration.DataLoadSettings.FilterParameter);

                    entityAttributeConfigurationXml.Add(dataLoadSettingsXml);
                }
                else if (entityAttributeConfiguration.Attributes != null && entityAttributeConfiguration.Attributes.Count > 0)
                {
                    XElement attributesXml = new XElement("Attributes");

                    foreach (var childEntityAttributeConfiguration in entityAttributeConfiguration.Attributes)
                    {
                        attributesXml.Add(createEntityAttributeConfigurationXml(childEntityAttributeConfiguration));
                    }

                    entityAttributeConfigurationXml.Add(attributesXml);
                }
            }

            return entityAttributeConfigurationXml;
        }
        #endregion
    }
}
