/*
 * Turns CultureTemplate elements into CultureTemplate objects and back, handing each template's
 * controls to ControlLoader. A template with no Controls child reads as an empty list. When
 * writing, a null list is treated as empty, so ControlLoader is always called.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Loads and saves the culture templates of a control: for each culture code, the controls
    /// shown in that culture.
    /// </summary>
    public class CultureTemplateLoader
    {
        /// <summary>
        /// Element name of one template; the enclosing collection element is named by
        /// ControlXml.CultureTemplates.
        /// </summary>
        private const string CultureTemplate = "CultureTemplate";

        public List<CultureTemplate> CreateListFromXml(XElement cultureTemplatesXml)
        {
            var controlLoader = new ControlLoader();
            // Only children named CultureTemplate are read; any other child is ignored.
            return cultureTemplatesXml.Elements(CultureTemplate).Select(cultureTemplateXml => new CultureTemplate
            {
                Code = cultureTemplateXml.GetString(CultureTemplateXml.CultureCode),
                Controls = cultureTemplateXml.Element(CultureTemplateXml.Controls) is XElement controlsXml
                    ? controlLoader.CreateListFromXml(controlsXml)
                    : new List<Control>()
            }).ToList();
        }

        public XElement CreateXmlFromList(List<CultureTemplate> cultureTemplates)
        {
            var controlLoader = new ControlLoader();
            var cultureTemplatesXml = new XElement(ControlXml.CultureTemplates);
            foreach (var cultureTemplate in cultureTemplates)
            {
                var cultureTemplateXml = new XElement(CultureTemplate);
                cultureTemplateXml.SetValue(CultureTemplateXml.CultureCode, cultureTemplate.Code);
                cultureTemplateXml.Add(controlLoader.CreateXmlFromList(cultureTemplate.Controls ?? new List<Control>()));
                cultureTemplatesXml.Add(cultureTemplateXml);
            }
            return cultureTemplatesXml;
        }
    }
}
