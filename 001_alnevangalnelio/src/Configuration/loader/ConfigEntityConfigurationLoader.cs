/*
 * Converts a ConfigEntityConfiguration to and from XML through the LoaderBase hooks. The scalar
 * settings are plain string round trips. The role is split into "Role.AnyOf" and "Role.AllOf"
 * values that are applied to, or read from, a Permission. The current key and the current entity
 * are optional nested elements, and each is handed to its own loader. The entity loader is built
 * from the inherited Session, so both hooks need that session to be available when the entity part
 * is present.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.configuration.loader
{
    public class ConfigEntityConfigurationLoader : LoaderBase<ConfigEntityConfiguration>
    {
        public ConfigEntityConfigurationLoader() : base("ConfigEntity", "ConfigEntities")
        { }

        protected override void createFromXml(XElement configEntityConfigurationXml, ConfigEntityConfiguration configEntityConfiguration)
        {
            configEntityConfiguration.AppName = configEntityConfigurationXml.GetString("AppName");
            configEntityConfiguration.EntityDefName = configEntityConfigurationXml.GetString("EntityDefName");
            // The visibility flag is a BooleanType rather than a bool, and it falls back to
            // BooleanType.Default, so a missing value stays apart from an explicit true or false.
            configEntityConfiguration.IsVisibleInConfiguration = configEntityConfigurationXml.GetEnum<BooleanType>("IsVisibleInConfiguration", BooleanType.Default);
            configEntityConfiguration.OverrideView = configEntityConfigurationXml.GetString("OverrideView");
            configEntityConfiguration.PreviewView = configEntityConfigurationXml.GetString("PreviewView");
            configEntityConfiguration.ConfigurationLabel = configEntityConfigurationXml.GetString("ConfigurationLabel");
            configEntityConfiguration.EntityDataSource = configEntityConfigurationXml.GetString("EntityDataSource");
            configEntityConfiguration.CurrentHubPath = configEntityConfigurationXml.GetString("CurrentHubPath");

            // A fresh Permission is assigned even when neither role value is present, so Role is
            // never null after reading.
            configEntityConfiguration.Role = new Permission();
            // An empty string is the fallback, so both a missing value and a blank value skip the
            // AnyOf call.
            string anyOfString = configEntityConfigurationXml.GetString("Role.AnyOf", string.Empty);
            if (!string.IsNullOrEmpty(anyOfString))
            {
                configEntityConfiguration.Role.AnyOf(anyOfString);
            }

            string allOfString = configEntityConfigurationXml.GetString("Role.AllOf", string.Empty);
            if (!string.IsNullOrEmpty(allOfString))
            {
                configEntityConfiguration.Role.AllOf(allOfString);
            }

            // Unlike the Box loader, a missing Key leaves CurrentKey unassigned rather than
            // creating an empty one, and the writer below matches this by emitting a key only when
            // CurrentKey is non-null.
            XElement keyXml = configEntityConfigurationXml.Element("Key");
            if (keyXml != null)
            {
                EntityKeyLoader entityKeyLoader = new EntityKeyLoader();
                configEntityConfiguration.CurrentKey = entityKeyLoader.CreateFromXml(keyXml);
            }

            // The current entity is read from an element named CurrentEntity, which is the name
            // the writer passes to EntityLoader.CreateXml.
            XElement currentEntityXml = configEntityConfigurationXml.Element("CurrentEntity");
            if (currentEntityXml != null)
            {
                EntityLoader entityLoader = new EntityLoader(Session);
                configEntityConfiguration.CurrentEntity = entityLoader.CreateFromXml(currentEntityXml);
            }
        }

        protected override void createXml(ConfigEntityConfiguration configEntityConfiguration, XElement configEntityConfigurationXml)
        {
            configEntityConfigurationXml.SetValue("AppName", configEntityConfiguration.AppName);
            configEntityConfigurationXml.SetValue("EntityDefName", configEntityConfiguration.EntityDefName);
            configEntityConfigurationXml.SetValue("IsVisibleInConfiguration", configEntityConfiguration.IsVisibleInConfiguration);
            configEntityConfigurationXml.SetValue("OverrideView", configEntityConfiguration.OverrideView);
            configEntityConfigurationXml.SetValue("PreviewView", configEntityConfiguration.PreviewView);
            configEntityConfigurationXml.SetValue("ConfigurationLabel", configEntityConfiguration.ConfigurationLabel);
            configEntityConfigurationXml.SetValue("EntityDataSource", configEntityConfiguration.EntityDataSource);
            configEntityConfigurationXml.SetValue("CurrentHubPath", configEntityConfiguration.CurrentHubPath);
            // Role can only be null when the object was built outside createFromXml, so this check
            // guards against that case.
            if (configEntityConfiguration.Role != null)
            {
                var anyOf = configEntityConfiguration.Role.AnyOf();
                // Empty role strings are left out rather than written as blank values. The reader
                // treats a missing value and an empty one the same way, so the round trip still
                // gives a Permission with no rules.
                if (!string.IsNullOrEmpty(anyOf))
                {
                    configEntityConfigurationXml.SetValue("Role.AnyOf", anyOf);
                }
                var allOf = configEntityConfiguration.Role.AllOf();
                if (!string.IsNullOrEmpty(allOf))
                {
                    configEntityConfigurationXml.SetValue("Role.AllOf", allOf);
                }
            }

            if (configEntityConfiguration.CurrentKey != null)
            {
                EntityKeyLoader entityKeyLoader = new EntityKeyLoader();
                configEntityConfigurationXml.Add(entityKeyLoader.CreateXml(configEntityConfiguration.CurrentKey));
            }

            if (configEntityConfiguration.CurrentEntity != null)
            {
                EntityLoader entityLoader = new EntityLoader(Session);

                // The explicit "CurrentEntity" name is what lets the reader tell this element
                // apart from the Key element added just above.
                configEntityConfigurationXml.Add(entityLoader.CreateXml(configEntityConfiguration.CurrentEntity, "CurrentEntity"));
            }
        }
    }
}
