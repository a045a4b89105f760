/*
 * Converts a MenuResult, which holds an optional Menu, an entity id and a correlation id, to and
 * from a "MenuResult" element. One MenuLoader is kept per instance and reused for reading and
 * writing.
 */
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.ui.loader
{
    public class MenuResultLoader
    {
        protected MenuLoader _menuLoader = new MenuLoader();

        public MenuResult CreateFromXml(XElement menuResultXml)
        {
            MenuResult menuResult = new MenuResult();

            var menuNode = menuResultXml.Element("Menu");
            if (menuNode != null)
            {
                // Menu is only assigned when a Menu child exists; otherwise it keeps the value the
                // new MenuResult has.
                menuResult.Menu = _menuLoader.CreateFromXml(menuNode);
            }

            menuResult.EntityActionEntityId = menuResultXml.GetLong("EntityActionEntityId");

            menuResult.CorrelationId = menuResultXml.GetGuid("CorrelationId");

            return menuResult;
        }

        public XElement CreateXml(MenuResult menuResult)
        {
            XElement menuResultXml = new XElement("MenuResult");

            if (menuResult.Menu != null)
            {
                menuResultXml.Add(_menuLoader.CreateXml(menuResult.Menu));
            }

            // 0 and default are passed as the default values for the id and the correlation id.
            menuResultXml.SetValue("EntityActionEntityId", menuResult.EntityActionEntityId, 0);

            menuResultXml.SetValue("CorrelationId", menuResult.CorrelationId, default);

            return menuResultXml;
        }
    }
}
