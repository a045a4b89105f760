/*
 * Reads and writes a StringValue's Value through LoaderBase. The text is XML-encoded on write and
 * decoded on read, so a round trip gives back the original string.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.common.loader
{
    public class StringValueLoader : LoaderBase<StringValue>
    {
        public StringValueLoader() : base("Value", "Values")
        {
        }

        protected override void createFromXml(XElement appResourceXml, StringValue appResource)
        {
            appResource.Value = StringHelper.XmlDecode(appResourceXml.GetString("Value"));
        }

        protected override void createXml(StringValue appResource, XElement appResourceXml)
        {
            appResourceXml.SetValue("Value", StringHelper.XmlEncode(appResource.Value));
        }
    }
}
