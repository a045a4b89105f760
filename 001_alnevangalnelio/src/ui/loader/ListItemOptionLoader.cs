/*
 * Converts list item options, each a label and value pair, between ListItemOption objects and XML
 * under the "Option" and "Options" names given to the base loader. The reader and the writer use
 * the same two keys, Label and Value.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    public class ListItemOptionLoader : LoaderBase<ListItemOption>
    {
        public ListItemOptionLoader() : base("Option", "Options")
        {
        }

        protected override void createFromXml(XElement optionsXml, ListItemOption option)
        {
            option.Label = optionsXml.GetString("Label");
            option.Value = optionsXml.GetString("Value");
        }

        protected override void createXml(ListItemOption option, XElement optionsXml)
        {
            optionsXml.SetValue("Label", option.Label);
            optionsXml.SetValue("Value", option.Value);
        }
    }
}
