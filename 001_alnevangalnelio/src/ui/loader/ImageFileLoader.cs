/*
 * Builds ImageFile objects from XML and writes them back, with the base loader given "Image" and
 * "Images" as its names. CreateFromParentXml accepts an image given either as a plain name value
 * on the parent or as a nested element, and gives an empty ImageFile when neither is present.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    public class ImageFileLoader : LoaderBase<ImageFile>
    {
        public ImageFileLoader() : base("Image", "Images")
        {
        }

        /// <summary>
        /// Order matters: a non-empty value named elementName wins and yields an ImageFile carrying
        /// only Name. Only otherwise is a child element of that name fully parsed. With neither
        /// present, the result is a new empty ImageFile rather than null.
        /// </summary>
        public ImageFile CreateFromParentXml(XElement parentXml, string elementName)
        {
            if (!string.IsNullOrEmpty(parentXml.GetString(elementName)))
            {
                return new ImageFile() { Name = parentXml.GetInternedString(elementName) };
            }
            else if (parentXml.Element(elementName) != null)
            {
                return CreateFromXml(parentXml.Element(elementName));
            }
            return new ImageFile();
        }

        protected override void createFromXml(XElement imageXml, ImageFile Image)
        {
            Image.AppName = imageXml.GetInternedString("AppName");
            Image.Name = imageXml.GetInternedString("Name");
            Image.Data = imageXml.GetInternedString("Data");
            // The Type text is turned into an ImageFileType through EnumHelper, and createXml
            // writes it back through the same helper.
            Image.ImageType = EnumHelper<ImageFileType>.Parse(imageXml.GetString("Type"));
        }

        protected override void createXml(ImageFile Image, XElement imageXml)
        {
            imageXml.SetValue("Type", EnumHelper<ImageFileType>.ToString(Image.ImageType));
            imageXml.SetValue("AppName", Image.AppName);
            imageXml.SetValue("Name", Image.Name);
            imageXml.SetValue("Data", Image.Data);
        }
    }

}
