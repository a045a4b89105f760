/*
 * Defines a print action that carries no settings of its own: one constructor passes the "Print"
 * name to the base, and the other wraps an existing PropertyCollection.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.form.action
{
    [Bindable(true)]
    public class PrintAction : Action
    {
        internal class Names
        {
            public const string Print = "Print";
        }


        public PrintAction() : base(Names.Print)
        {

        }

        public PrintAction(PropertyCollection properties) : base(properties)
        {

        }
    }
}
