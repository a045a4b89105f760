/*
 * Extends the path request mapping with the four partition fields of NavigationPathResult. Its
 * root names match the element NavigationController looks up in the command reply.
 */
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.navigation.loader
{
    public class NavigationPathResultLoader : NavigationPathRequestLoader<NavigationPathResult>
    {
        public NavigationPathResultLoader() : base("NavigationPathResult", "NavigationPathResults") { }

        protected override void createFromXml(XElement navigationPathResultXml, NavigationPathResult navigationPathResult)
        {
            // Runs first, so Key and EntityDef are filled before the partition fields.
            base.createFromXml(navigationPathResultXml, navigationPathResult);

            // Each partition id is read from a child element with the same name as its property.
            navigationPathResult.AppPartitionId = navigationPathResultXml.GetLong("AppPartitionId");
            navigationPathResult.DomainPartitionId = navigationPathResultXml.GetLong("DomainPartitionId");
            navigationPathResult.SubPartitionId = navigationPathResultXml.GetLong("SubPartitionId");
            navigationPathResult.SubPartitionPath = navigationPathResultXml.GetString("SubPartitionPath");
        }

        protected override void createXml(NavigationPathResult navigationPathResult, XElement navigationPathResultXml)
        {
            // Writes Key and EntityDef first, so result XML begins like request XML and then
            // continues with the four partition elements.
            base.createXml(navigationPathResult, navigationPathResultXml);

            navigationPathResultXml.SetValue("AppPartitionId", navigationPathResult.AppPartitionId);
            navigationPathResultXml.SetValue("DomainPartitionId", navigationPathResult.DomainPartitionId);
            navigationPathResultXml.SetValue("SubPartitionId", navigationPathResult.SubPartitionId);
            navigationPathResultXml.SetValue("SubPartitionPath", navigationPathResult.SubPartitionPath);
        }
    }
}
