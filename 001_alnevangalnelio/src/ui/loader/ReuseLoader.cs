using System.Xml.Linq;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// ReuseLoader is a helper class that loads and saves
    /// Reuses from and to XML.
    /// </summary>
    public class ReuseLoader : LoaderBase<Reuse>
    {
        /// <summary>
        /// Default constructor.  Will call the base class with the
        /// correct XML element names:
        /// Reuse and Reuses.
        /// </summary>
        public ReuseLoader() :
            base(ReuseXml.Reuse, ReuseXml.Reuses)
        {

        }
        /// <summary>
        /// Creates the fields within the Reuse from the XML element.
        /// </summary>
        /// <param name="reuseXml">XML to create/populate the Reuse from.</param>
        /// <param name="reuse">Reuse to populate.</param>
        protected override void createFromXml(
            XElement reuseXml, Reuse reuse)
        {
            // A missing or unknown Mode reads as Default.
            reuse.Mode = EnumHelper<ReuseMode>.Parse(reuseXml.GetString(ReuseXml.Mode), ReuseMode.Default);

            XElement whenXml = reuseXml.Element(ReuseXml.When);

            // Without a When element, reuse.When keeps its prior value rather than being set to an
            // empty list.
            if (whenXml != null)
            {
                ConditionalLoader loader = new ConditionalLoader();

                reuse.When = loader.CreateListFromXml(whenXml, false);
            }

            ParameterCollectionLoader parametersLoader =
                new ParameterCollectionLoader();

            // Parameters are read from a Parameters element under the reuse element, the same name
            // used when writing.
            reuse.Parameters = parametersLoader.CreateFromParentXml(reuseXml, ReuseXml.Parameters);
        }

        /// <summary>
        /// Creates the XML element(s) representing the Reuse.
        /// </summary>
        /// <param name="reuse">Reuse to create XML from.</param>
        /// <param name="reuseXml">XML to populate.</param>
        protected override void createXml(
            Reuse reuse, XElement reuseXml)
        {
            // Mode is always written by name, with no default passed.
            reuseXml.SetValue(ReuseXml.Mode, reuse.Mode.ToString());

            // Conditions are written only when the list is non-null and non-empty, so an empty
            // list reads back as the prior When value.
            if (reuse.When != null && reuse.When.Count > 0)
            {
                ConditionalLoader loader = new ConditionalLoader();
                reuseXml.Add(loader.CreateXmlFromList(reuse.When, ReuseXml.When));
            }

            ParameterCollectionLoader parametersLoader = new ParameterCollectionLoader();

            parametersLoader.CreateInParentXml(reuseXml, ReuseXml.Parameters, reuse.Parameters);
        }
    }
}
