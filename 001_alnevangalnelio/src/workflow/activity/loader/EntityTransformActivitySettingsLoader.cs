/*
 * Maps EntityTransformActivitySettings to and from an EntityTransformSettings XML element.
 * createFromXml reads the transform name, three flags and an optional When condition list, and
 * createXml writes them back under the same element names. Condition handling is passed to a
 * ConditionalLoader that is created inside each call. A When element is read only if present and
 * written only when the settings hold at least one condition, so a null and an empty list both
 * produce XML without When.
 */
using System.Linq;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.workflow.activity.loader
{
    public class EntityTransformActivitySettingsLoader : LoaderBase<EntityTransformActivitySettings>
    {
        public EntityTransformActivitySettingsLoader() : 
                base("EntityTransformSettings", "EntityTransformSettings")
        {
        }

        /// <summary>
        /// IgnoreSource is read with no second argument. SyncFormData and UpdateEntityHistory pass
        /// true, which matches the true values handed to SetValue in createXml.
        /// </summary>
        protected override void createFromXml(XElement entityTransformActivitySettingsXml, EntityTransformActivitySettings entityTransformActivitySettings)
        {
            entityTransformActivitySettings.EntityTransformName = entityTransformActivitySettingsXml.GetString("EntityTransformName");
            entityTransformActivitySettings.IgnoreSource = entityTransformActivitySettingsXml.GetBool("IgnoreSource");
            entityTransformActivitySettings.SyncFormData = entityTransformActivitySettingsXml.GetBool("SyncFormData", true);
            entityTransformActivitySettings.UpdateEntityHistory = entityTransformActivitySettingsXml.GetBool("UpdateEntityHistory", true);

            var conditionalLoader = new ConditionalLoader();
            XElement? whenElement = entityTransformActivitySettingsXml.Element("When");
            if (whenElement != null)
            {
                // Passes true as the second argument, unlike every other loader in these files
                // that reads a When list, all of which pass false.
                entityTransformActivitySettings.Conditions = conditionalLoader.CreateListFromXml(whenElement, true);
            }
        }

        protected override void createXml(EntityTransformActivitySettings entityTransformActivitySettings, XElement entityTransformActivitySettingsXml)
        {
            entityTransformActivitySettingsXml.SetValue("EntityTransformName", entityTransformActivitySettings.EntityTransformName);
            entityTransformActivitySettingsXml.SetValue("IgnoreSource", entityTransformActivitySettings.IgnoreSource, false);
            entityTransformActivitySettingsXml.SetValue("SyncFormData", entityTransformActivitySettings.SyncFormData, true);
            entityTransformActivitySettingsXml.SetValue("UpdateEntityHistory", entityTransformActivitySettings.UpdateEntityHistory, true);
            if (entityTransformActivitySettings.Conditions != null && entityTransformActivitySettings.Conditions.Any())
            {
                var conditionalLoader = new ConditionalLoader();
                XElement whenElement = conditionalLoader.CreateXmlFromList(entityTransformActivitySettings.Conditions, "When");
                entityTransformActivitySettingsXml.Add(whenElement);
            }
        }
    }
}
