using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;

namespace alnevan.galnelio.pdf.fdf.pdfGeneration
{
	/// <summary>
	/// An image XObject built from a bitmap: ObjectValueArray holds the stream bytes and the
	/// dictionary the image entries. Rows are stored bottom row first, because the appearance stream
	/// draws the image with a negative height down from the rectangle's top edge.
	/// </summary>
	public class PdfImage : PdfObject
	{
		public SaveImageAs SaveAs { get; set; } = SaveImageAs.Jpeg;

		/// <summary>
		/// Dispose the bitmap given to LoadImage once it is read.
		/// </summary>
		public bool DisposeImage { get; set; }

		/// <summary>
		/// Dispose the working copy the stream was made from; otherwise it stays in Picture.
		/// </summary>
		public bool DisposePicture { get; set; } = true;

		public Bitmap Picture { get; private set; }
		public bool HasTransparency { get; private set; }
		public int WidthPix { get; private set; }
		public int HeightPix { get; private set; }
		public byte[] ObjectValueArray { get; private set; }

		public PdfImage(PdfDocument document)
			: base(0, document, ObjectType.Stream, "/XObject")
		{
		}

		public void LoadImage(Bitmap image)
		{
			WidthPix = image.Width;
			HeightPix = image.Height;
			var picture = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
			using (var graphics = Graphics.FromImage(picture))
				graphics.DrawImage(image, 0, 0, image.Width, image.Height);
			picture.RotateFlip(RotateFlipType.RotateNoneFlipY);
			if (DisposeImage)
				image.Dispose();

			var argb = readPixels(picture);
			HasTransparency = false;
			for (var i = 3; i < argb.Length; i += 4)
			{
				if (argb[i] != 255)
				{
					HasTransparency = true;
					break;
				}
			}

			Dictionary.AddName("/Subtype", "Image");
			Dictionary.AddInteger("/Width", WidthPix);
			Dictionary.AddInteger("/Height", HeightPix);
			Dictionary.AddInteger("/BitsPerComponent", 8);
			if (SaveAs == SaveImageAs.TransparencyMask)
			{
				// The alpha channel alone, one grey byte a pixel, deflated.
				var alpha = new byte[WidthPix * HeightPix];
				for (var i = 0; i < alpha.Length; i++)
					alpha[i] = argb[i * 4 + 3];
				ObjectValueArray = deflate(alpha);
				Dictionary.AddName("/ColorSpace", "DeviceGray");
				Dictionary.AddName("/Filter", "FlateDecode");
			}
			else
			{
				using (var jpeg = new MemoryStream())
				{
					picture.Save(jpeg, ImageFormat.Jpeg);
					ObjectValueArray = jpeg.ToArray();
				}
				Dictionary.AddName("/ColorSpace", "DeviceRGB");
				Dictionary.AddName("/Filter", "DCTDecode");
			}

			if (DisposePicture)
				picture.Dispose();
			else
				Picture = picture;
		}

		/// <summary>
		/// The pixels as bytes B, G, R, A, row after row with no padding.
		/// </summary>
		private static byte[] readPixels(Bitmap picture)
		{
			var data = picture.LockBits(new Rectangle(0, 0, picture.Width, picture.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			try
			{
				var rowBytes = picture.Width * 4;
				var pixels = new byte[rowBytes * picture.Height];
				for (var row = 0; row < picture.Height; row++)
					Marshal.Copy(data.Scan0 + row * data.Stride, pixels, row * rowBytes, rowBytes);
				return pixels;
			}
			finally
			{
				picture.UnlockBits(data);
			}
		}

		/// <summary>
		/// The zlib form FlateDecode reads: a two-byte header, the deflated bytes and their Adler-32
		/// checksum, high byte first.
		/// </summary>
		private static byte[] deflate(byte[] bytes)
		{
			using (var output = new MemoryStream())
			{
				output.WriteByte(0x78);
				output.WriteByte(0x9C);
				using (var deflater = new DeflateStream(output, CompressionLevel.Optimal, true))
					deflater.Write(bytes, 0, bytes.Length);
				uint a = 1, b = 0;
				foreach (var value in bytes)
				{
					a = (a + value) % 65521;
					b = (b + a) % 65521;
				}
				output.Write(new[] { (byte)(b >> 8), (byte)b, (byte)(a >> 8), (byte)a }, 0, 4);
				return output.ToArray();
			}
		}
	}
}
