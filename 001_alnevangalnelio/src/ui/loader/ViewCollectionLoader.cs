/*
 * Converts a ViewCollection to and from XML, using the Views and ViewsList names passed to the
 * base loader. Reading fills the collection in three steps: an optional PlatformHooks block, then
 * the PlatformScript settings, then one View for each direct View child, parsed by a shared
 * ViewLoader. Writing emits the same parts in the same order. It skips hooks when the list is null
 * or empty, and skips the script when it is null.
 */
using alnevan.galnelio.data.loader;
using alnevan.galnelio.hook.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.script.loader;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Provides methods to serialze and de-serialize a <c>ViewCollection</c>.
    /// </summary>
    public class ViewCollectionLoader : LoaderBase<ViewCollection>
    {
        #region Static
        /// <summary>
        /// The static constructor creates these sub-loaders once, and every ViewCollectionLoader
        /// instance shares them.
        /// </summary>
        private static ViewLoader _viewLoader;
        private static PlatformHookLoader _platformHookLoader;
        private static ScriptSettingsLoader _scriptSettingsLoader;
        #endregion

        #region Static Constructor
        static ViewCollectionLoader()
        {
            _viewLoader = new ViewLoader();
            _platformHookLoader = new PlatformHookLoader();
            _scriptSettingsLoader = new ScriptSettingsLoader();
        }
        #endregion

        #region Constructors
        public ViewCollectionLoader()
            : base(XName.Get("Views"), XName.Get("ViewsList"))
        { }
        #endregion

        #region Methods
        protected override void createFromXml(XElement viewsXml, ViewCollection views)
        {
            XElement platformHooksXml = viewsXml.Element(XName.Get("PlatformHooks"));
            if (platformHooksXml != null)
            {
                // ToList materialises the parsed hooks into a new list, and that list replaces
                // whatever hooks the collection held before.
                views.PlatformHooks = _platformHookLoader.CreateListFromXml(platformHooksXml).ToList();
            }

            views.PlatformScript = _scriptSettingsLoader.CreateFromParentXml(viewsXml, XName.Get("PlatformScript"), false);

            // Only direct View children are read, and each is added in document order. Example:
            // three View children give three Add calls.
            foreach (XElement viewXml in viewsXml.Elements(XName.Get("View")))
            {
                views.Add(_viewLoader.CreateFromXml(viewXml));
            }
        }

        protected override void createXml(ViewCollection views, XElement viewsXml)
        {
            if (views.PlatformHooks != null && views.PlatformHooks.Any())
            {
                viewsXml.Add(_platformHookLoader.CreateListXml(views.PlatformHooks));
            }

            if (views.PlatformScript != null)
            {
                _scriptSettingsLoader.CreateInParentXml(viewsXml, XName.Get("PlatformScript"), views.PlatformScript);
            }

            // Views are written as direct, unwrapped children of viewsXml, which matches the
            // direct-child lookup on load.
            foreach (View view in views)
            {
                viewsXml.Add(_viewLoader.CreateXml(view));
            }
        }
        #endregion
    }
}
