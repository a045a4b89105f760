/*
 * Loads a template container, whose only content is an optional Control child, and writes it back
 * by delegating the control to ControlLoader.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.ui.loader
{
    public class TemplateContainerLoader : LoaderBase<TemplateContainer>
    {
        /// <summary>
        /// One static ControlLoader is shared by every instance and every call of this class.
        /// </summary>
        private static ControlLoader _controlLoader = new ControlLoader();

        public TemplateContainerLoader() : base(TemplateContainerXml.Template, TemplateContainerXml.Templates)
        {
        }

        protected override void createFromXml(XElement templateXml, TemplateContainer template)
        {
            var controlXml = templateXml.Element(nameof(TemplateContainer.Control));
            if (controlXml != null)
            {
                var control = _controlLoader.CreateFromXml(controlXml);

                template.Control = control;
            }
        }

        protected override void createXml(TemplateContainer template, XElement templateXml)
        {
            // When the template or its control is null, nothing is added and the passed element is
            // left without children.
            if (template != null && template.Control != null)
            {
                var control = _controlLoader.CreateXml(template.Control);
                templateXml.Add(control);
            }
        }
    }
}
