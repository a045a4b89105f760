/*
 * Pairs an app name with its dev group for an unpublish operation.
 */
namespace AppRepository.Client.Model
{
    public class Unpublish
    {
        public string AppName { get; set; }
        public string DevGroupName { get; set; }

        public Unpublish() { }
    }
}
