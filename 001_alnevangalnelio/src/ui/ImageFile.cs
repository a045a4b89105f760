/*
 * Describes an image by app name, name, image type, data string and resource URI, and is marked
 * with a loader attribute naming ImageFileLoader. The copy constructor copies all five values
 * directly with plain assignments.
 */
using alnevan.galnelio.appresource;
using Newtonsoft.Json;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Unlike the other loader-tagged types in this namespace, ImageFile does not derive from
    /// AppResourceBase, so it has no base state to pass along when copied.
    /// </summary>
    [Loader(typeof(ImageFileLoader))]
    public class ImageFile
    { 
        #region Private Members
        private string _appName;
        private string _name;
        private ImageFileType _imageType;
        /// <summary>
        /// The image data is held as a string; this class does not set or check its encoding.
        /// </summary>
        private string _data;
        private string _resourceUri;
        #endregion

        #region Public Properties

        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public ImageFileType ImageType
        {
            get { return _imageType; }
            set { _imageType = value; }
        }

        public string Data
        {
            get { return _data; }
            set { _data = value; }
        }

        public string ResourceUri
        {
            get { return _resourceUri; }
            set { _resourceUri = value; }
        }
        #endregion

        #region Constructors
        public ImageFile()
        {
        }

        public ImageFile(ImageFile imageFile)
        {
            AppName = imageFile.AppName;
            Name = imageFile.Name;
            ImageType = imageFile.ImageType;
            Data = imageFile.Data;
            ResourceUri = imageFile.ResourceUri;
        }
        #endregion
    }
}
