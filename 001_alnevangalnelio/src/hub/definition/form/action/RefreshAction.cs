/*
 * Defines a refresh action with no settings of its own: one constructor passes the "Refresh" name
 * to the base, and the other wraps an existing PropertyCollection.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.form.action
{
    [Bindable(true)]
    public class RefreshAction : Action
    {
        internal class Names
        {
            public const string Refresh = "Refresh";
        }


        public RefreshAction() : base(Names.Refresh)
        {

        }

        public RefreshAction(PropertyCollection properties) : base(properties)
        {

        }
    }
}
