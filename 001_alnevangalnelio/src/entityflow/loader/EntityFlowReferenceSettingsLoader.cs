/*
 * Converts EntityFlowReferenceSettings to and from XML. It builds on LoaderBase, overriding
 * createFromXml and createXml; the base constructor receives "EntityFlowReferenceSettings" twice.
 * Reading fills the settings from child values, and writing adds the source key element and then
 * writes each flag and view name.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.entityflow.loader
{
    public class EntityFlowReferenceSettingsLoader : LoaderBase<EntityFlowReferenceSettings>
    {
        public EntityFlowReferenceSettingsLoader() : base("EntityFlowReferenceSettings", "EntityFlowReferenceSettings")
        {
        }

        protected override void createFromXml(XElement entityFlowReferenceSettingsXml,
            EntityFlowReferenceSettings entityFlowReferenceSettings)
        {
            // SourceKey is assigned only when the element exists; otherwise the object's existing
            // SourceKey is kept.
            var sourceKeyXml = entityFlowReferenceSettingsXml.Element("SourceKey");
            if (sourceKeyXml != null)
            {
                entityFlowReferenceSettings.SourceKey = new EntityKeyLoader().CreateFromXml(sourceKeyXml);
            }

            // These two flags fall back to false when absent. The two Include flags below are read
            // with GetBool without an explicit default.
            entityFlowReferenceSettings.SupressReferenceLinking =
                entityFlowReferenceSettingsXml.GetBool("SupressReferenceLinking", false);
            entityFlowReferenceSettings.UseParentAsInitiatingDocument =
                entityFlowReferenceSettingsXml.GetBool("UseParentAsInitiatingDocument", false);
            entityFlowReferenceSettings.InitiatingDocumentViewName =
                entityFlowReferenceSettingsXml.GetString("InitiatingDocumentViewName");
            entityFlowReferenceSettings.IncludeInitiatingReference =
                entityFlowReferenceSettingsXml.GetBool("IncludeInitiatingReference");
            entityFlowReferenceSettings.IncludeDestinationReference =
                entityFlowReferenceSettingsXml.GetBool("IncludeDestinationReference");
        }

        protected override void createXml(EntityFlowReferenceSettings entityFlowReferenceSettings,
            XElement entityFlowReferenceSettingsXml)
        {
            // The source key is written under the element name "SourceKey", the same name
            // createFromXml looks for.
            entityFlowReferenceSettingsXml.Add(new EntityKeyLoader().CreateXml(entityFlowReferenceSettings.SourceKey,
                "SourceKey"));
            // The third argument gives each value the same default used when reading: false for
            // flags and a null string for the view name. The two Include flags are written with
            // false, though they are read without one.
            entityFlowReferenceSettingsXml.SetValue("SupressReferenceLinking",
                entityFlowReferenceSettings.SupressReferenceLinking, false);
            entityFlowReferenceSettingsXml.SetValue("UseParentAsInitiatingDocument",
                entityFlowReferenceSettings.UseParentAsInitiatingDocument, false);
            entityFlowReferenceSettingsXml.SetValue("InitiatingDocumentViewName",
                entityFlowReferenceSettings.InitiatingDocumentViewName, (string)null);
            entityFlowReferenceSettingsXml.SetValue("IncludeInitiatingReference",
                entityFlowReferenceSettings.IncludeInitiatingReference, false);
            entityFlowReferenceSettingsXml.SetValue("IncludeDestinationReference",
                entityFlowReferenceSettings.IncludeDestinationReference, false);
        }
    }
}
