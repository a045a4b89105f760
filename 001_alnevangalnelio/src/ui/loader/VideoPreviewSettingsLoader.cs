/*
 * Reads and writes the single PreviewType option of video preview settings, stored under the
 * VideoPreviewSettings element.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    public class VideoPreviewSettingsLoader : LoaderBase<VideoPreviewSettings>
    {
        public VideoPreviewSettingsLoader()
            : base(VideoPreviewSettingsXml.VideoPreviewSettings, VideoPreviewSettingsXml.VideoPreviewSettings)
        {
        }

        protected override void createFromXml(XElement appResourceXml, VideoPreviewSettings appResource)
        {
            // Missing or unrecognised text falls back to VideoPreviewType.Default through
            // EnumHelper.
            appResource.PreviewType = EnumHelper<VideoPreviewType>.Parse(appResourceXml.GetString(VideoPreviewSettingsXml.PreviewType), VideoPreviewType.Default);
        }

        protected override void createXml(VideoPreviewSettings appResource, XElement appResourceXml)
        {
            // The enum value is passed straight to SetValue rather than converted to a string
            // first.
            appResourceXml.SetValue(VideoPreviewSettingsXml.PreviewType, appResource.PreviewType);
        }
    }

    /// <summary>
    /// Names for the settings element and its PreviewType entry.
    /// </summary>
    public class VideoPreviewSettingsXml
    {
        // Node Names
        public const string VideoPreviewSettings = nameof(VideoPreviewSettings);

        // Attribute Names
        public const string PreviewType = nameof(PreviewType);
    }
}
