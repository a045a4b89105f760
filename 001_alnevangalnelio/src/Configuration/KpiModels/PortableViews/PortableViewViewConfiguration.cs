/*
 * Per-view settings: a default template name and a Disabled flag.
 */
namespace alnevan.galnelio.Configuration.KpiModels.PortableViews
{
    public class PortableViewViewConfiguration
    {
        public string DefaultTemplateName { get; set; }

        public bool Disabled { get; set; }
    }
}
