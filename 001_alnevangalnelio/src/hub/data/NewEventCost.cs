/*
 * Cost settings for a NewEvent: a SetDefaultStatus flag that reads false when absent, and a
 * StatusPath string. NewEvent attaches this collection as its Cost child and wraps it again on
 * load.
 */
namespace alnevan.galnelio.hub.data
{
    using property;
    using resourcebuilder.attribute;

    public class NewEventCost : Propertied
    {
        private static class Names
        {
            /// <summary>
            /// The collection name Cost matches the key NewEvent uses for this child.
            /// </summary>
            public const string NewEventCost = "Cost";
            public const string SetDefaultStatus = "SetDefaultStatus";
            public const string StatusPath = "StatusPath";
        }

        public bool SetDefaultStatus()
        {
            return Properties.BoolOrDefault(Names.SetDefaultStatus, false).Value;
        }

        public NewEventCost SetDefaultStatus(bool setDefaultStatus)
        {
            Properties.Bool(Names.SetDefaultStatus, setDefaultStatus);
            return this;
        }

        public string StatusPath()
        {
            return Properties.String(Names.StatusPath);
        }

        public NewEventCost StatusPath(string statusPath)
        {
            Properties.String(Names.StatusPath, statusPath);
            return this;
        }

        public NewEventCost() : base(Names.NewEventCost)
        {
        }

        public NewEventCost(PropertyCollection properties) : base(properties)
        {
        }
    }
}
