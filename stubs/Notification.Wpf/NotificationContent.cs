// Stand-in for Notification.Wpf's NotificationContent: only the members kBuilder sets.
using System.Windows.Media;

namespace Notification.Wpf
{
    public class NotificationContent
    {
        public string Title { get; set; }

        public string Message { get; set; }

        public object Icon { get; set; }

        public Brush Background { get; set; }

        public Brush Foreground { get; set; }

        public TextContentSettings MessageTextSettings { get; } = new TextContentSettings();
    }
}
