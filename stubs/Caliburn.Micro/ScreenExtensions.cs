// Stand-in for the synchronous lifecycle calls of Caliburn.Micro's screens and conductors that
// kBuilder calls on those of the served Caliburn.Micro.Core: each starts the core's async form.
using System;

namespace Caliburn.Micro
{
    public static class CloseExtensions
    {
        public static void TryClose(this IClose screen, bool? dialogResult = null)
        {
            _ = screen.TryCloseAsync(dialogResult);
        }

        public static void Activate(this IActivate screen)
        {
            _ = screen.ActivateAsync();
        }

        public static void ActivateItem(this IConductor conductor, object item)
        {
            _ = conductor.ActivateItemAsync(item);
        }

        public static void CanClose(this IGuardClose guard, Action<bool> callback)
        {
            callback(guard.CanCloseAsync().GetAwaiter().GetResult());
        }
    }
}
