/*
 * An action holding one string command under the Command key. New instances are named EarnedValue,
 * the name the action collection uses to rebuild this type.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.form.action
{
    [Bindable(true)]
    public class EarnedValueAction : Action
    {
        [Bindable(true)]
        public string Command()
        {
            return Properties.String(Names.Command);
        }

        /// <summary>
        /// The store argument is the command text and is written unchanged.
        /// </summary>
        public EarnedValueAction Command(string store)
        {
            Properties.String(Names.Command, store);
            return this;
        }

        public EarnedValueAction()
            : base(Names.EarnedValue)
        {
        }

        public EarnedValueAction(PropertyCollection properties)
            : base(properties)
        {
        }

        internal static class Names
        {
            public const string EarnedValue = "EarnedValue";
            public const string Command = "Command";
        }
    }
}
