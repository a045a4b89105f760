/*
 * Two app keys whose texts, MessagesApp and TaskApp, differ from their member names.
 */
namespace alnevan.galnelio.staticapplication
{
    public static class StaticAppKeys
    {
        public const string Messages = @"MessagesApp";
        public const string Tasks = @"TaskApp";
    }
}
