using System;
using System.ComponentModel.Composition;
using Caliburn.Micro;

namespace alnevan.resourcebuilder.kBuilder.Shell.Notification
{
    /// <summary>
    /// Shows short notices to the user as the shell's notifications.
    /// </summary>
    [Export(typeof(NotificationsService))]
    public sealed class NotificationsService
    {
        public void Notify(string message, TimeSpan? expirationTime = null)
        {
            IoC.Get<ShellViewModel>().ShowNotification(message, expirationTime);
        }
    }
}
