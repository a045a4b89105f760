using System.IO;
using DevExpress.XtraPrinting.Drawing;
using Image = System.Drawing.Image;
using Bitmap = System.Drawing.Bitmap;

namespace alnevan.reporting.devexpress
{
    public static class ImageProvider
    {
        /// <summary>
        /// Decodes the bytes into a Bitmap; the stream is disposed once construction returns.
        /// </summary>
        public static Image ProvideImage(byte[] imageData)
        {
            using (var ms = new MemoryStream(imageData))
            {
                return new Bitmap(ms);
            }
        }
    }
}
