// Stand-in for Notification.Wpf's NotificationManager: only the members kBuilder calls.
// No toast is drawn: each notification is written to the trace listeners, and kept until it expires.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Notification.Wpf
{
    public class NotificationManager
    {
        private readonly List<(NotificationContent Content, DateTime Expires)> _shown = new List<(NotificationContent, DateTime)>();

        public IReadOnlyList<(NotificationContent Content, DateTime Expires)> Shown => _shown;

        public void Show(object content, string areaName = "", TimeSpan? expirationTime = null, Action onClick = null, Action onClose = null)
        {
            var notification = content as NotificationContent ?? new NotificationContent { Message = content?.ToString() };
            _shown.RemoveAll(n => n.Expires < DateTime.Now);
            _shown.Add((notification, DateTime.Now + (expirationTime ?? TimeSpan.FromSeconds(5))));
            Trace.WriteLine($"[{areaName}] {notification.Title} {notification.Message}".Trim());
        }
    }
}
