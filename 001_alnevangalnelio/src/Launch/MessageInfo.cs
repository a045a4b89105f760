/*
 * Activity of type Message that also records whether it was viewed.
 */
namespace alnevan.galnelio.launch
{
    public class MessageInfo : ActivityInfo
    {
        public bool Viewed { get; set; }

        public override ActivityType Type => ActivityType.Message;
    }
}
