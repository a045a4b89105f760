/*
 * Reminder message with a subject and a body, both bindable strings, stored in a property
 * collection named ReminderMessage.
 */
namespace alnevan.galnelio.hub.definition.approval
{
    using System.ComponentModel;
    using property;
    using resourcebuilder;

    public class ReminderMessage : Propertied, IBuild
    {
        [Bindable(true)]
        public string Subject()
        {
            return Properties.String("Subject");
        }

        public ReminderMessage Subject(string value)
        {
            Properties.String("Subject", value);
            return this;
        }

        [Bindable(true)]
        public string Body()
        {
            return Properties.String("Body");
        }

        public ReminderMessage Body(string value)
        {
            Properties.String("Body", value);
            return this;
        }

        public ReminderMessage() : base("ReminderMessage")
        {
        }

        public ReminderMessage(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Prepare has nothing to create because the message owns no child collections; IBuild is
        /// implemented publicly here, not explicitly as in the flow classes.
        /// </summary>
        public void Prepare()
        {
        }
    }
}
