/*
 * Request to send a code to the given email address.
 */
namespace alnevan.galnelio.launch
{
    public class LaunchSendCodeRequest
    {
        public string Email { get; set; }
    }
}
