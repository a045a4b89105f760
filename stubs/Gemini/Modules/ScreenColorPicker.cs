// Stand-in for Gemini's ScreenColorPicker (Gemini.Modules.Inspector.Controls): a button that, while
// picking, reports the colour under the mouse over the window it sits in; a click picks it, Escape
// cancels. Only the events kBuilder's inspector view handles.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Gemini.Modules.Inspector.Controls
{
    public class ColorEventArgs : EventArgs
    {
        public ColorEventArgs(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }

    public class ScreenColorPicker : Button
    {
        private Window _window;

        public event EventHandler PickingStarted;

        public event EventHandler PickingCancelled;

        public event EventHandler<ColorEventArgs> ColorHovered;

        public event EventHandler<ColorEventArgs> ColorPicked;

        protected override void OnClick()
        {
            base.OnClick();
            _window = Window.GetWindow(this);
            if (_window == null)
            {
                return;
            }
            _window.PreviewMouseMove += OnMouseMove;
            _window.PreviewMouseDown += OnMouseDown;
            _window.PreviewKeyDown += OnKeyDown;
            PickingStarted?.Invoke(this, EventArgs.Empty);
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            ColorHovered?.Invoke(this, new ColorEventArgs(ColorAt(e.GetPosition(_window))));
        }

        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            var color = ColorAt(e.GetPosition(_window));
            Stop();
            e.Handled = true;
            ColorPicked?.Invoke(this, new ColorEventArgs(color));
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Stop();
                PickingCancelled?.Invoke(this, EventArgs.Empty);
            }
        }

        private void Stop()
        {
            _window.PreviewMouseMove -= OnMouseMove;
            _window.PreviewMouseDown -= OnMouseDown;
            _window.PreviewKeyDown -= OnKeyDown;
        }

        private Color ColorAt(Point point)
        {
            var bitmap = new RenderTargetBitmap((int)Math.Max(1, _window.ActualWidth), (int)Math.Max(1, _window.ActualHeight), 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(_window);
            var x = (int)Math.Clamp(point.X, 0, bitmap.PixelWidth - 1);
            var y = (int)Math.Clamp(point.Y, 0, bitmap.PixelHeight - 1);
            var pixel = new byte[4];
            bitmap.CopyPixels(new Int32Rect(x, y, 1, 1), pixel, 4, 0);
            return Color.FromArgb(pixel[3], pixel[2], pixel[1], pixel[0]);
        }
    }
}
