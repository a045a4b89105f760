/*
 * Turns the children of a Commands node into Command objects, choosing the type from each child's
 * property name.
 */
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition {
    public class CommandCollection : PropertiedCollection<Command> {
        private static class Names {
            public const string Commands = "Commands";
        }
        public CommandCollection()
            : base(Names.Commands, createCommand) {
        }
        public CommandCollection(PropertyCollection properties)
            : base(properties, createCommand) {
        }

        /// <summary>
        /// A Command child gives Command and an ItemsCommand child gives ItemsCommand. Any other
        /// name gives null rather than an exception, unlike the document source factory.
        /// </summary>
        private static Command createCommand( PropertyCollection properties ) {
            switch ( properties.PropertyName ) {
                case "Command":
                    return new Command( properties );
                case "ItemsCommand":
                    return new ItemsCommand( properties );

                default:
                    return null;

            }
        }
    }
}
