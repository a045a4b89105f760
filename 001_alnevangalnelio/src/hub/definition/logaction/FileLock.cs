/*
 * Log action named "FileLock" whose one setting is a FileLockAction value, read and written
 * through the enum accessors of the property collection. The setter returns this object for
 * chaining.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.logaction
{
    [Bindable(true)]
    public class FileLock : LogAction<FileLock>
    {
        [Bindable(true)]
        public FileLockAction Action()
        {
            return Properties.Enum<FileLockAction>(Names.Action);
        }

        public FileLock Action(FileLockAction action)
        {
            Properties.Enum(Names.Action, action);
            return this;
        }

        private static class Names
        {
            public const string Action = "Action";
        }

        public FileLock() : base("FileLock")
        {
        }

        public FileLock(PropertyCollection properties) : base(properties)
        {
        }
    }
}
