/*
 * Holds a single VideoPreviewType for a video preview control. The copy constructor copies it, and
 * the parameterless constructor leaves it at its type's default.
 */
namespace alnevan.galnelio.ui
{
    public class VideoPreviewSettings : ControlSettings
    {
        #region Constructor

        public VideoPreviewSettings()
        {
        }

        public VideoPreviewSettings(VideoPreviewSettings videoPreviewSettings)
        {
            this.PreviewType = videoPreviewSettings.PreviewType;
        }

        #endregion

        #region Properties

        public VideoPreviewType PreviewType
        {
            get { return _previewType; }
            set { _previewType = value; }
        }

        #endregion

        #region Fields

        private VideoPreviewType _previewType;

        #endregion
    }
}
