/*
 * Extends the shared app resource loading with a title's Text and an optional Where list of
 * conditions handled by ConditionalLoader.
 */
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    public class TitleLoader : AppResourceLoaderBase<Title>
    {
        public TitleLoader() : base(nameof(Title), "Titles")
        {
        }

        protected override void createFromXml(XElement titleXml, Title title)
        {
            // The base fields are read first, so this override only adds what is specific to a
            // title; dropping the call would leave those fields unset.
            base.createFromXml(titleXml, title);

            title.Text = titleXml.GetString(nameof(Title.Text));

            var whereXml = titleXml.Element(nameof(Title.Where));
            if (whereXml != null)
            {
                var conditionalLoader = new ConditionalLoader();
                title.Where = conditionalLoader.CreateListFromXml(whereXml);
            }
        }

        protected override void createXml(Title title, XElement titleXml)
        {
            // Same order as reading: base fields first, then Text, then the Where list.
            base.createXml(title, titleXml);

            titleXml.SetValue(nameof(Title.Text), title.Text);

            var conditionalLoader = new ConditionalLoader();
            titleXml.Add(conditionalLoader.CreateXmlFromList(title.Where, nameof(Title.Where)));
        }
    }
}
