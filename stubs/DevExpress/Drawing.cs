// Stand-in for DevExpress drawing and page types (DevExpress.Drawing, DevExpress.Drawing.Printing,
// DevExpress.XtraPrinting, DevExpress.XtraPrinting.Native, DevExpress.XtraPrinting.Drawing): only the members
// alnevan.reporting.devexpress and kBuilder call. Sizes are in hundredths of an inch.
using System;
using System.Drawing;
using System.Globalization;

namespace DevExpress.Drawing
{
    public enum DXStringTrimming
    {
        None,
        Character,
        Word,
        EllipsisCharacter,
        EllipsisWord,
        EllipsisPath
    }

    /// <summary>Page margins; the layout writes them as "left,right,top,bottom".</summary>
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

        public override string ToString()
        {
            return string.Join(",", Left, Right, Top, Bottom);
        }

        public static DXMargins Parse(string text)
        {
            var parts = text.Split(',');
            return new DXMargins(int.Parse(parts[0], CultureInfo.InvariantCulture), int.Parse(parts[1], CultureInfo.InvariantCulture),
                int.Parse(parts[2], CultureInfo.InvariantCulture), int.Parse(parts[3], CultureInfo.InvariantCulture));
        }
    }
}

namespace DevExpress.Drawing.Printing
{
    public enum DXPaperKind
    {
        Custom = 0,
        Letter = 1,
        Legal = 5,
        A3 = 8,
        A4 = 9
    }

    internal static class PaperSizes
    {
        /// <summary>Portrait width and height of a paper kind, in hundredths of an inch.</summary>
        public static Size Of(DXPaperKind kind)
        {
            switch (kind)
            {
                case DXPaperKind.Legal:
                    return new Size(850, 1400);
                case DXPaperKind.A3:
                    return new Size(1169, 1654);
                case DXPaperKind.A4:
                    return new Size(827, 1169);
                default:
                    return new Size(850, 1100);
            }
        }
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
    public enum TextAlignment
    {
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight,
        TopJustify,
        MiddleJustify,
        BottomJustify
    }

    public enum PageInfo
    {
        None,
        Number,
        NumberOfTotal,
        RomLowNumber,
        RomHiNumber,
        DateTime,
        UserName,
        Total
    }

    public enum ImageSizeMode
    {
        Normal,
        StretchImage,
        AutoSize,
        ZoomImage,
        Squeeze,
        Cover
    }

    public struct PaddingInfo : IEquatable<PaddingInfo>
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

        public bool Equals(PaddingInfo other)
        {
            return Left == other.Left && Right == other.Right && Top == other.Top && Bottom == other.Bottom;
        }

        public override string ToString()
        {
            return string.Join(",", Left, Right, Top, Bottom);
        }

        public static PaddingInfo Parse(string text)
        {
            var parts = text.Split(',');
            return new PaddingInfo(int.Parse(parts[0], CultureInfo.InvariantCulture), int.Parse(parts[1], CultureInfo.InvariantCulture),
                int.Parse(parts[2], CultureInfo.InvariantCulture), int.Parse(parts[3], CultureInfo.InvariantCulture));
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
