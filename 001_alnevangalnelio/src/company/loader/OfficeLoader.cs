/*
 * Ties Office to LoaderBase under the names Office and Offices. The two overrides neither read nor
 * write any Office fields.
 */
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.galnelio.loader;
using alnevan.galnelio.entity.loader;

namespace alnevan.galnelio.company.loader
{
    public class OfficeLoader : LoaderBase<Office>
    {
        public OfficeLoader()
            : base("Office", "Offices")
        {
        }

        protected override void createFromXml(XElement appResourceXml, Office appResource)
        {
        }

        protected override void createXml(Office appResource, XElement appResourceXml)
        {
        }
    }
}
