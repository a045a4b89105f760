/*
 * EmbeddedWorksheet is a feature that stores a WorksheetType enum in its properties, plus an
 * ordered collection of Template entries under the "Templates" key. The collection is created on
 * the first Template call, or rebuilt from stored properties in onPropertiesSet. Constants and
 * Attributes hold name strings used by code that works with this feature.
 */
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.feature.embeddedworksheet
{
    [Bindable(true)]
    public class EmbeddedWorksheet : Feature
    {
        #region Builder
        public EmbeddedWorksheet()
            :base("EmbeddedWorksheet")
        {
        }

        public EmbeddedWorksheet(PropertyCollection properties)
            :base(properties)
        {
        }

        public static class Constants
        {
            public const string IsEmbeddedWorksheet = "IsEmbeddedWorksheet";
        }

        public static class Attributes
        {
            public const string EntityDefName = "alnevan_Core.alnevan_EmbeddedWorksheet";
            public const string TemplateType = "TemplateType";
            public const string TemplateName = "TemplateName";
            public const string TemplateBatchId = "TemplateBatchId";
            public const string EmbeddedWorksheetDocument = "EmbeddedWorksheetDocument";
        }

        private PropertiedCollection<Template> _templates;

        [Bindable(true)]
        public WorksheetType WorksheetType()
        {
            // Falls back to WorksheetType.Default when no value is stored. The type name is fully
            // qualified because inside this class the name WorksheetType refers to this method.
            return Properties.EnumOrDefault("WorksheetType", alnevan.galnelio.feature.embeddedworksheet.WorksheetType.Default);
        }

        public EmbeddedWorksheet WorksheetType(WorksheetType formType)
        {
            Properties.Enum("WorksheetType", formType);
            return this;
        }

        public IOrdered<Template> Templates()
        {
            // Returns the Empty value instead of null when no templates exist, so callers can
            // enumerate without a null check.
            return _templates ?? OrderedHelper<Template>.Empty;
        }

        public EmbeddedWorksheet Template(Template template)
        {
            // Ensures the collection exists first; because it was created through
            // Properties.New("Templates"), added templates become part of the stored properties.
            createTemplates();
            _templates.Add(template);
            return this;
        }

        private void createTemplates()
        {
            if (_templates == null)
            {
                _templates = new PropertiedCollection<Template>(Properties.New("Templates"));
            }

        }
        #endregion

        #region Load
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // If there is no stored "Templates" collection, _templates keeps its value, and
            // Templates() still returns the empty value.
            PropertyCollection templates = Properties.Properties("Templates");
            if (templates != null)
            {
                _templates = new PropertiedCollection<Template>(templates);
            }
        }
        #endregion
    }
}
