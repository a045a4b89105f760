// Stand-in for the synchronous TryClose of Caliburn.Micro's screens that kBuilder calls on screens
// of the served Caliburn.Micro.Core: it starts the core's TryCloseAsync.
namespace Caliburn.Micro
{
    public static class CloseExtensions
    {
        public static void TryClose(this IClose screen, bool? dialogResult = null)
        {
            _ = screen.TryCloseAsync(dialogResult);
        }
    }
}
