/*
 * Reports whether the user was found, their user name, and whether a code was sent.
 */
namespace alnevan.galnelio.launch
{
    public class LaunchSendCodeResult
    {
        public bool Found { get; set; }

        public string UserName { get; set; }

        public bool CodeSent { get; set; }
    }
}
