using System.IO;
using DevExpress.XtraPrinting.Drawing;
using Image = System.Drawing.Image;
using Bitmap = System.Drawing.Bitmap;

namespace alnevan.reporting.devexpress
{
    public static class ImageProvider
    {
        /// <summary>
        /// Decodes the bytes into a Bitmap; the stream stays open for the Bitmap's lifetime, as GDI+ requires.
        /// </summary>
        public static Image ProvideImage(byte[] imageData)
        {
            var ms = new MemoryStream(imageData);
            return new Bitmap(ms);
        }
    }
}
