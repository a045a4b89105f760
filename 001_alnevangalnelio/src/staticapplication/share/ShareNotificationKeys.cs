/*
 * Holds one share notification key, TasksShare, whose text equals its name.
 */
namespace alnevan.galnelio.staticapplication.share
{

    public static class ShareNotificationKeys
    {
        public const string TasksShare = @"TasksShare";
    }
}
