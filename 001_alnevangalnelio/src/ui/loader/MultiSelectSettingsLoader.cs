/*
 * Maps MultiSelectSettings to and from XML: an optional menu and a list of entity definition
 * names. The menu is read through MenuLoader.CreateFromParentXml, so it may be given by reference
 * or inline. Each entity name is stored as the Name of one EntityDef child inside an EntityDefs
 * element.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.ui.loader
{
    public class MultiSelectSettingsLoader : LoaderBase<MultiSelectSettings>
    {
        public MultiSelectSettingsLoader() : base("MultiSelectSettings", "MultiSelectSettings")
        {
        }

        protected override void createFromXml(XElement appResourceXml, MultiSelectSettings appResource)
        {
            MenuLoader menuLoader = new MenuLoader();
            // CreateFromParentXml returns null when there is neither a Menu value nor a Menu
            // element, so Menu is null in that case.
            appResource.Menu = menuLoader.CreateFromParentXml(appResourceXml, ControlXml.Menu);

            var entityDefsNode = appResourceXml.Element("EntityDefs");
            if (entityDefsNode != null)
            {
                foreach (var item in entityDefsNode.Elements("EntityDef"))
                {
                    var entityDef = item.GetString("Name");
                    // An entry whose Name is missing or empty is skipped. Duplicates are kept,
                    // because every non-empty name is added. Names go into the existing EntityDefs
                    // list, which must be non-null.
                    if (!string.IsNullOrEmpty(entityDef))
                    {
                        appResource.EntityDefs.Add(entityDef);
                    }
                }
            }
        }

        protected override void createXml(MultiSelectSettings appResource, XElement appResourceXml)
        {
            if (appResource.Menu != null)
            {
                MenuLoader menuLoader = new MenuLoader();
                appResourceXml.Add(menuLoader.CreateXml(appResource.Menu));
            }

            if (appResource.EntityDefs != null && appResource.EntityDefs.Count > 0)
            {
                // The EntityDefs wrapper is built only when at least one name exists. It gets one
                // EntityDef child per name, in list order, which is the same shape the reader
                // walks.
                var entityDefsNode = new XElement("EntityDefs");
                foreach (var entityDef in appResource.EntityDefs)
                {
                    var entityDefNode = new XElement("EntityDef");
                    entityDefNode.SetValue("Name", entityDef);
                    entityDefsNode.Add(entityDefNode);
                }
                appResourceXml.Add(entityDefsNode);
            }
        }
    }
}
