/*
 * Groups descriptive settings for an entity definition (app and definition names, visibility,
 * permission, two view names, a label and a data source) with three instance fields: current key,
 * entity and hub path. The copy constructor always copies the settings. It copies the instance
 * fields only when copyKeys is true.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.configuration
{
    public class ConfigEntityConfiguration
    {
        public string AppName { get; set; }
        public string EntityDefName { get; set; }
        public BooleanType IsVisibleInConfiguration { get; set; }
        public Permission Role { get; set; }
        public string OverrideView { get; set; }
        public string PreviewView { get; set; }
        public string ConfigurationLabel { get; set; }
        public string EntityDataSource { get; set; }
        //Instance Related
        public EntityKey CurrentKey { get; set; }
        public Entity CurrentEntity { get; set; }
        public string CurrentHubPath { get; set; }

        #region " Constructors "

        public ConfigEntityConfiguration()
        {

        }

        public ConfigEntityConfiguration(ConfigEntityConfiguration configEntityConfiguration, bool copyKeys)
        {
            AppName = configEntityConfiguration.AppName;
            EntityDefName = configEntityConfiguration.EntityDefName;
            IsVisibleInConfiguration = configEntityConfiguration.IsVisibleInConfiguration;
            OverrideView = configEntityConfiguration.OverrideView;
            PreviewView = configEntityConfiguration.PreviewView;
            ConfigurationLabel = configEntityConfiguration.ConfigurationLabel;
            EntityDataSource = configEntityConfiguration.EntityDataSource;
            Role = configEntityConfiguration.Role;
            // Without copyKeys, CurrentKey, CurrentEntity and CurrentHubPath stay null. The copy
            // then describes the definition but no specific instance.
            if (copyKeys)
            {
                if (configEntityConfiguration.CurrentKey != null)
                {
                    // The key and the entity are cloned rather than shared, and each only when the
                    // source has one. copyKeys is also passed on into the Entity copy.
                    CurrentKey = new EntityKey(configEntityConfiguration.CurrentKey);
                }
                if (configEntityConfiguration.CurrentEntity != null)
                {
                    CurrentEntity = new Entity(configEntityConfiguration.CurrentEntity, copyKeys);
                }
                CurrentHubPath = configEntityConfiguration.CurrentHubPath;
            }
        }

        #endregion
    }
}
