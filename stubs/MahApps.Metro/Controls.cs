// Stand-in for MahApps.Metro's controls: only the types and properties kBuilder's code and markup
// use. Each derives from the plain WPF control it extends; no Metro chrome or theme is drawn.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace MahApps.Metro.Controls
{
    public class MetroWindow : Window
    {
        public static readonly DependencyProperty ShowMinButtonProperty = DependencyProperty.Register(
            nameof(ShowMinButton), typeof(bool), typeof(MetroWindow), new PropertyMetadata(true));

        public static readonly DependencyProperty ShowMaxRestoreButtonProperty = DependencyProperty.Register(
            nameof(ShowMaxRestoreButton), typeof(bool), typeof(MetroWindow), new PropertyMetadata(true));

        public bool ShowMinButton
        {
            get => (bool)GetValue(ShowMinButtonProperty);
            set => SetValue(ShowMinButtonProperty, value);
        }

        public bool ShowMaxRestoreButton
        {
            get => (bool)GetValue(ShowMaxRestoreButtonProperty);
            set => SetValue(ShowMaxRestoreButtonProperty, value);
        }
    }

    public class ToggleSwitch : HeaderedContentControl
    {
        public static readonly DependencyProperty IsOnProperty = DependencyProperty.Register(
            nameof(IsOn), typeof(bool), typeof(ToggleSwitch),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((ToggleSwitch)d).Toggled?.Invoke(d, new RoutedEventArgs())));

        public event RoutedEventHandler Toggled;

        public bool IsOn
        {
            get => (bool)GetValue(IsOnProperty);
            set => SetValue(IsOnProperty, value);
        }
    }

    public class ProgressRing : Control
    {
        public static readonly DependencyProperty IsActiveProperty = DependencyProperty.Register(
            nameof(IsActive), typeof(bool), typeof(ProgressRing), new PropertyMetadata(true));

        public bool IsActive
        {
            get => (bool)GetValue(IsActiveProperty);
            set => SetValue(IsActiveProperty, value);
        }
    }

    public enum TransitionType
    {
        Default,
        Normal,
        Up,
        Down,
        Right,
        RightReplace,
        Left,
        LeftReplace,
        Custom
    }

    public class TransitioningContentControl : ContentControl
    {
        public static readonly DependencyProperty TransitionProperty = DependencyProperty.Register(
            nameof(Transition), typeof(TransitionType), typeof(TransitioningContentControl), new PropertyMetadata(TransitionType.Default));

        public TransitionType Transition
        {
            get => (TransitionType)GetValue(TransitionProperty);
            set => SetValue(TransitionProperty, value);
        }
    }
}

namespace MahApps.Metro.Controls.Dialogs
{
    /// <summary>
    /// Unlike MahApps.Metro, whose Dialogs namespace holds its dialog manager and dialog controls,
    /// this stub declares no dialog type there, so dialog calls cannot resolve against it.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}
