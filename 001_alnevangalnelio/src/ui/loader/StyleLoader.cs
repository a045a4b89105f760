using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    public class StyleLoader : LoaderBase<Style>
    {
        public StyleLoader()
            : base(nameof(Style), "Styles")
        {
        }

        // This method is overriding the CreateFromParentXml method on the base
        // class in order to deal with Ref.  Controls that used this class
        // assume that all json properties are at the same level as the xml element
        // so we are keeping that pattern here.  Unfortunately, this means we need to 
        // do some special handling to accommodate Ref.
        public new Style CreateFromParentXml(XElement parentXml, XName elementName)
        {
            // A non-empty value under this name is treated as a reference to a named style, and
            // only Ref is filled; nested style properties are not read in that case.
            if (!string.IsNullOrEmpty(parentXml.GetString(elementName)))
            {
                return new Style { Ref = parentXml.GetString(elementName) };
            }

            // An element with child properties is loaded as a full style.
            if (parentXml.Element(elementName) != null)
            {
                return CreateFromXml(parentXml.Element(elementName));
            }

            // Callers always get a Style object, never null, even when nothing is defined.
            return new Style();
        }

        /// <summary>
        /// Ref may also appear inside a full style element, alongside the other properties.
        /// </summary>
        protected override void createFromXml(XElement styleXml, Style style)
        {
            style.Ref = styleXml.GetString(nameof(Style.Ref));
            style.Name = styleXml.GetString(nameof(Style.Name));
            style.TargetControlType = styleXml.GetString(nameof(Style.TargetControlType));
            style.Foreground = styleXml.GetString(nameof(Style.Foreground));
            style.Background = styleXml.GetString(nameof(Style.Background));

            var fontXml = styleXml.Element(nameof(Style.Font));
            if (fontXml != null)
            {
                var fontLoader = new FontLoader();
                style.Font = fontLoader.CreateFromXml(fontXml);
            }

            var visibleWhen = styleXml.Element(nameof(Style.VisibleWhen));
            if (visibleWhen != null)
            {
                var conditionalLoader = new ConditionalLoader();
                style.VisibleWhen = conditionalLoader.CreateListFromXml(visibleWhen);
            }
        }

        protected override void createXml(Style style, XElement styleXml)
        {
            styleXml.SetValue(nameof(Style.Ref), style.Ref);
            styleXml.SetValue(nameof(Style.Name), style.Name);
            styleXml.SetValue(nameof(Style.TargetControlType), style.TargetControlType);
            styleXml.SetValue(nameof(Style.Foreground), style.Foreground);
            styleXml.SetValue(nameof(Style.Background), style.Background);

            var fontLoader = new FontLoader();
            styleXml.AddIfDefined(fontLoader.CreateXml(style.Font));

            // VisibleWhen is written only when it holds at least one condition, so an empty list
            // produces no element.
            if (style.VisibleWhen != null && style.VisibleWhen.Any())
            {
                var conditionalLoader = new ConditionalLoader();
                styleXml.Add(conditionalLoader.CreateXmlFromList(style.VisibleWhen, nameof(Style.VisibleWhen)));
            }
        }
    }
}
