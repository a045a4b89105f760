/*
 * Maps a ViewMenu, which pairs a name with a Menu, to and from XML. The Menu is delegated to a
 * MenuLoader held per instance and stored under the Menu name on both read and write.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Provides methods to serialze and de-serialize a <c>ViewMenu</c>.
    /// </summary>
    public class ViewMenuLoader : LoaderBase<ViewMenu>
    {
        #region Fields
        /// <summary>
        /// Unlike the static sub-loaders in ViewLoader, each ViewMenuLoader owns its own
        /// MenuLoader, and because the field is protected and not readonly, subclasses can replace
        /// it.
        /// </summary>
        protected MenuLoader _menuLoader = new MenuLoader();
        #endregion

        #region Constructors
        public ViewMenuLoader()
            : base(XName.Get("ViewMenu"), XName.Get("ViewMenus"))
        { }
        #endregion

        #region Methods
        protected override void createFromXml(XElement viewMenuXml, ViewMenu viewMenu)
        {
            viewMenu.Name = viewMenuXml.GetString(XName.Get("Name"));
            viewMenu.Menu = _menuLoader.CreateFromParentXml(viewMenuXml, "Menu");
        }

        protected override void createXml(ViewMenu viewMenu, XElement viewMenuXml)
        {
            viewMenuXml.SetValue(XName.Get("Name"), viewMenu.Name);
            _menuLoader.CreateInParentXml(viewMenuXml, "Menu", viewMenu.Menu);
        }
        #endregion
    }
}
