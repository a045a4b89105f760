/*
 * Converts a BoxConfiguration to and from XML by overriding the two hooks of LoaderBase, which is
 * given "BoxConfiguration" and "BoxConfigurations" as its names. Reading takes the key from a
 * nested Key element, or uses a new empty EntityKey when there is none. It then copies the folder
 * id, domain key, sync flag, install flag and account id. Writing emits the key first and then the
 * same five values under the same names, so a written element reads back to the same fields.
 */
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.configuration.loader
{
    public class BoxConfigurationLoader : LoaderBase<BoxConfiguration>
    {
        public BoxConfigurationLoader() : base("BoxConfiguration", "BoxConfigurations")
        { }

        protected override void createFromXml(XElement boxConfigurationXml, BoxConfiguration boxConfiguration)
        {
            if (boxConfigurationXml.Element("Key") != null)
            {
                EntityKeyLoader entityKeyLoader = new EntityKeyLoader();
                boxConfiguration.Key = entityKeyLoader.CreateFromXml(boxConfigurationXml.Element("Key"));
            }
            else
            {
                // The empty key keeps Key non-null after reading, because createXml below
                // serializes Key without checking it.
                boxConfiguration.Key = new entity.EntityKey();
            }
            boxConfiguration.BoxFolderId = boxConfigurationXml.GetString("BoxFolderId");
            boxConfiguration.BoxSyncAccountDomainKey = boxConfigurationXml.GetString("BoxSyncAccountDomainKey");
            boxConfiguration.BoxSyncEnabled = boxConfigurationXml.GetBool("BoxSyncEnabled");
            boxConfiguration.IsBoxInstalled = boxConfigurationXml.GetBool("IsBoxInstalled");
            boxConfiguration.BoxSyncAccountId = boxConfigurationXml.GetLong("BoxSyncAccountId");
        }

        protected override void createXml(BoxConfiguration boxConfiguration, XElement boxConfigurationXml)
        {
            // Key is written on every call, so it must be set beforehand; createFromXml always
            // sets it.
            EntityKeyLoader entityKeyLoader = new EntityKeyLoader();
            boxConfigurationXml.Add(entityKeyLoader.CreateXml(boxConfiguration.Key));

            boxConfigurationXml.SetValue("BoxFolderId", boxConfiguration.BoxFolderId);
            boxConfigurationXml.SetValue("BoxSyncAccountDomainKey", boxConfiguration.BoxSyncAccountDomainKey);
            boxConfigurationXml.SetValue("BoxSyncEnabled", boxConfiguration.BoxSyncEnabled);
            boxConfigurationXml.SetValue("IsBoxInstalled", boxConfiguration.IsBoxInstalled);
            boxConfigurationXml.SetValue("BoxSyncAccountId", boxConfiguration.BoxSyncAccountId);
        }
    }
}
