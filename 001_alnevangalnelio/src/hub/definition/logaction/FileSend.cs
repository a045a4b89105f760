/*
 * Log action named "FileSend" that stores one FileSendAction value through the enum accessors of
 * the property collection. The getter and the setter share the Action key, and the setter returns
 * this object for chaining.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.logaction
{
    [Bindable(true)]
    public class FileSend : LogAction<FileSend>
    {
        [Bindable(true)]
        public FileSendAction Action()
        {
            return Properties.Enum<FileSendAction>(Names.Action);
        }

        public FileSend Action(FileSendAction action)
        {
            Properties.Enum(Names.Action, action);
            return this;
        }

        private static class Names
        {
            public const string Action = "Action";
        }

        public FileSend() : base("FileSend")
        {
        }

        public FileSend(PropertyCollection properties) : base(properties)
        {
        }
    }
}
