/*
 * Plain record for one portable view template: names, labels, file name and data, all settable
 * strings.
 */
namespace alnevan.galnelio.Configuration.KpiModels.PortableViews
{
    public class PortableViewTemplate
    {
        public string Name { get; set; }
        public string ViewName { get; set; }
        public string FileName { get; set; }
        public string PortableViewLabel { get; set; }
        public string Label { get; set; }
        public string Data { get; set; }
    }
}
