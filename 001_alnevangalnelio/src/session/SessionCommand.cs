/*
 * Session commands; None is 0, so an unset SessionCommand means no command.
 */
namespace alnevan.galnelio.session
{
    public enum SessionCommand
    {
        None,
        GetInfo,
        PublishProfile,
        UnpublishProfile,
        End
    }
}
