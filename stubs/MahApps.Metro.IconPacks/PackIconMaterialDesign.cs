// Stand-in for MahApps.Metro.IconPacks' Material Design pack: only the kinds kBuilder names, the
// icon control its markup sets and the converter its code calls. No glyph is drawn: the icon is an
// empty square of its size, and the converter gives a blank image of the brush's colour.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace MahApps.Metro.IconPacks
{
    public enum PackIconMaterialDesignKind
    {
        None,
        Alert,
        AlertCircleOutline,
        Error,
        SpeakerMessage,
        WarningAmber
    }

    public class PackIconMaterialDesign : Control
    {
        public static readonly DependencyProperty KindProperty = DependencyProperty.Register(
            nameof(Kind), typeof(PackIconMaterialDesignKind), typeof(PackIconMaterialDesign), new PropertyMetadata(PackIconMaterialDesignKind.None));

        public PackIconMaterialDesignKind Kind
        {
            get => (PackIconMaterialDesignKind)GetValue(KindProperty);
            set => SetValue(KindProperty, value);
        }
    }
}

namespace MahApps.Metro.IconPacks.Converter
{
    public class PackIconMaterialDesignKindToImageConverter : IValueConverter
    {
        public Brush Brush { get; set; } = Brushes.Black;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is not MahApps.Metro.IconPacks.PackIconMaterialDesignKind kind || kind == MahApps.Metro.IconPacks.PackIconMaterialDesignKind.None)
            {
                return null;
            }
            var drawing = new GeometryDrawing(Brushes.Transparent, new Pen(Brush, 1), new RectangleGeometry(new Rect(0, 0, 16, 16)));
            var image = new DrawingImage(drawing);
            image.Freeze();
            return image;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
