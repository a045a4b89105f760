// Stand-in for DevExpress drawing and page types (DevExpress.Drawing, DevExpress.Drawing.Printing,
// DevExpress.XtraPrinting, DevExpress.XtraPrinting.Native, DevExpress.XtraPrinting.Drawing): only the members
// alnevan.reporting.devexpress and kBuilder call. Sizes are in hundredths of an inch.
using System;
using System.Drawing;

namespace DevExpress.Drawing
{
    /// <summary>
    /// Only two of the DevExpress trimming modes exist here.
    /// </summary>
    public enum DXStringTrimming
    {
        None,
        EllipsisCharacter
    }

    /// <summary>Page margins, in hundredths of an inch.</summary>
    public class DXMargins
    {
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }

        public DXMargins()
            : this(100, 100, 100, 100)
        {
        }

        public DXMargins(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }
    }
}

namespace DevExpress.Drawing.Printing
{
    public enum DXPaperKind
    {
        Letter = 1
    }
}

namespace DevExpress.XtraPrinting.Native
{
    using DevExpress.Drawing;

    public class MarginsF
    {
        public float Left { get; set; }
        public float Right { get; set; }
        public float Top { get; set; }
        public float Bottom { get; set; }

        public MarginsF(float left, float right, float top, float bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public DXMargins Margins => new DXMargins((int)Math.Round(Left), (int)Math.Round(Right), (int)Math.Round(Top), (int)Math.Round(Bottom));
    }
}

namespace DevExpress.XtraPrinting
{
    /// <summary>
    /// Only five alignments exist here, while DevExpress also has TopCenter and the bottom ones.
    /// </summary>
    public enum TextAlignment
    {
        TopLeft,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight
    }

    /// <summary>
    /// DevExpress also has other kinds such as Number and DateTime.
    /// </summary>
    public enum PageInfo
    {
        None,
        NumberOfTotal
    }

    public enum ImageSizeMode
    {
        Normal,
        StretchImage
    }

    public struct PaddingInfo
    {
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }

        public PaddingInfo(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }
    }
}

namespace DevExpress.XtraPrinting.Drawing
{
    /// <summary>An image a picture box shows: the image itself or its encoded bytes.</summary>
    public class ImageSource
    {
        public Image Image { get; }
        public byte[] ImageBytes { get; }
        public bool IsSvg { get; }

        public ImageSource(Image image)
        {
            Image = image;
        }

        public ImageSource(bool isSvg, byte[] imageBytes)
        {
            IsSvg = isSvg;
            ImageBytes = imageBytes;
        }
    }
}
