/*
 * Maps an ImageControlSettings object to and from an XML element, reading and writing only its
 * ShowBorder flag. The name strings live in the ImageControlSettingsXml constants, so the
 * constructor, the reader and the writer all use the same names.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    public class ImageControlSettingsLoader : LoaderBase<ImageControlSettings>
    {
        /// <summary>
        /// Both base constructor arguments receive the same ImageSettings constant.
        /// </summary>
        public ImageControlSettingsLoader() : base(ImageControlSettingsXml.ImageSettings, ImageControlSettingsXml.ImageSettings)
        {
        }

        protected override void createFromXml(XElement imageControlSettingsXml, ImageControlSettings imageControlSettings)
        {
            imageControlSettings.ShowBorder = imageControlSettingsXml.GetBool(ImageControlSettingsXml.ShowBorder);
        }

        protected override void createXml(ImageControlSettings imageControlSettings, XElement imageControlSettingsXml)
        {
            // False is passed as the default value, and the reader passes no default to GetBool.
            imageControlSettingsXml.SetValue(ImageControlSettingsXml.ShowBorder, imageControlSettings.ShowBorder, false);
        }
    }

    public class ImageControlSettingsXml
    {
        public const string ImageSettings = "ImageSettings";
        public const string ShowBorder = "ShowBorder";
    }
}
