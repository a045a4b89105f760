/*
 * Plain data holder naming a view template, its batch, custom key and portable view, and whether
 * it is custom.
 */
namespace alnevan.galnelio.kpi.domain.portableview
{
    public class DynamicViewTemplateInfo
    {
        public string TemplateBatchId { get; set; }
        public string CustomTemplateKey { get; set; }
        public string PortableViewName { get; set; }
        public string TemplateName { get; set; }
        public bool IsCustom { get; set; }
    }
}
