/*
 * Holds the Concealed UI flag of a start in Properties; Start stores and reloads this object as a
 * child under Names.UI.
 */
using alnevan.galnelio.property;


namespace alnevan.galnelio.hub.definition
{
    public class StartUI : Propertied
    {
        /// <summary>
        /// Initializes a new instance of StartUI.
        /// </summary>
        public StartUI()
            : base(Names.UI)
        {
        }

        public StartUI(PropertyCollection properties)
            : base(properties)
        {
        }

        public bool Concealed()
        {
            // An unset flag reads as false, because the default is supplied before Value is taken.
            return Properties.BoolOrDefault("Concealed", false).Value;
        }

        public StartUI Concealed(bool concealed)
        {
            Properties.Bool("Concealed", concealed);

            return this;
        }

        /// <summary>
        /// Public, so Start can use the same UI key when storing and reloading this child.
        /// </summary>
        public static class Names
        {
            public const string UI = nameof(UI);
        }
    }
}
