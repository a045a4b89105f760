/*
 * Declares Video, an empty class with no members.
 */
namespace alnevan.galnelio.kpi.domain.admin.media
{
    public class Video
    {
    }
}
