/*
 * Builds pack URIs for files in the kBuilder assembly's Resources folder and decodes byte arrays
 * into frozen bitmap images.
 */
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace alnevan.resourcebuilder.kBuilder.Helpers
{
    public static class ImageSourceHelper
    {
        public static System.Uri GetResource(string name)
        {
            // The name is appended as given, so it must not start with a slash and may include
            // subfolders.
            return new System.Uri("pack://application:,,,/kBuilder;component/Resources/" + name);
        }

        public static ImageSource ByteArrayToImageSource(byte[] bytes)
        {
            // Null or empty input gives null instead of throwing.
            if (bytes == null || bytes.Length == 0)
                return null;

            var image = new BitmapImage();

            using (var mem = new MemoryStream(bytes))
            {
                mem.Position = 0;
                image.BeginInit();
                image.CreateOptions = BitmapCreateOptions.PreservePixelFormat;
                // OnLoad decodes the whole image during EndInit, which is what allows the memory
                // stream to be disposed right after.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.UriSource = null;
                image.StreamSource = mem;
                image.EndInit();
            }
            // Freezing makes the image immutable and usable from threads other than the one that
            // created it.
            image.Freeze();

            return image;        
        }
    }
}
