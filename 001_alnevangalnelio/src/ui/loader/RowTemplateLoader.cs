using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// RowTemplateLoader is a helper class that loads and saves
    /// data from and to RowTemplate classes and Xml.
    /// </summary>
    public class RowTemplateLoader : LoaderBase<RowTemplate>
    {
        /// <summary>
        /// Uses RowTemplate for one item and RowTemplates for a collection.
        /// </summary>
        public RowTemplateLoader()
            : base(RowTemplateXml.RowTemplate, RowTemplateXml.RowTemplates)
        {

        }
        /// <summary>
        /// Creates the fields within the Template from the XML element.
        /// </summary>
        /// <param name="templateXml">XML to create/populate the Template from.</param>
        /// <param name="template">Template to populate.</param>
        protected override void createFromXml(
            XElement templateXml, RowTemplate template)
        {
            template.Name = templateXml.GetString(RowTemplateXml.Name);
            // IsEditable uses the reader's plain default when missing.
            template.IsEditable = templateXml.GetBool(RowTemplateXml.IsEditable);

            // The controls element name comes from ControlXml here, not from a constant of this
            // class.
            XElement controlsXml = templateXml.Element(ControlXml.Controls);

            if (controlsXml != null)
            {
                ControlLoader loader = new ControlLoader();

                foreach (var item in controlsXml.Elements(ControlXml.Control))
                {
                    Control control = loader.CreateFromXml(item);
                    template.Controls.Add(control);
                }
            }
        }

        /// <summary>
        /// Creates the Template XML from the Template.
        /// </summary>
        /// <param name="template">Template to create XML from.</param>
        /// <param name="templateXml">XML to populate.</param>
        protected override void createXml(
            RowTemplate template, XElement templateXml)
        {
            templateXml.SetValue(RowTemplateXml.Name, template.Name);
            templateXml.SetValue(RowTemplateXml.IsEditable, template.IsEditable);

            // A null Controls list writes no Controls element; an empty list writes an empty one.
            if (template.Controls != null)
            {
                ControlLoader loader = new ControlLoader();
                
                XElement controlsXml = new XElement(ControlXml.Controls);
                
                foreach (Control control in template.Controls)
                {
                    XElement controlXml = loader.CreateXml(control);
                    controlsXml.Add(controlXml);
                }

                templateXml.Add(controlsXml);
            }
        }
    }
}
