// Stand-in for Notification.Wpf's TextContentSettings: only the members kBuilder sets.
using System.Windows;

namespace Notification.Wpf
{
    public class TextContentSettings
    {
        public FontWeight FontWeight { get; set; } = FontWeights.Normal;
    }
}
