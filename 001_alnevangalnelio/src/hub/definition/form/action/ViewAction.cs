/*
 * Defines a view action with three string settings, ViewName, Action and Step. Each is kept as a
 * keyed value in the inherited Properties collection and written by a setter that returns the
 * instance for chaining.
 */
using alnevan.galnelio.property;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.form.action
{
    [Bindable(true)]
    public class ViewAction : Action
    {
        /// <summary>
        /// Public, unlike the internal Names classes of the other actions, so code outside this
        /// assembly can use these keys.
        /// </summary>
        public static class Names
        {
            public const string View             = "View";
            public const string ViewName         = "ViewName";
            public const string Action           = "Action";
            public const string Step             = "Step";
        }

        [Bindable(true)]
        [StepEditor]
        public string? Step()
        {
            return Properties.String(Names.Step);
        }

        public ViewAction Step(string? step)
        {
            Properties.String(Names.Step, step);
            return this;
        }

        /// <summary>
        /// The Action key holds a plain string here, not an action object.
        /// </summary>
        [Bindable(true)]
        public string? Action()
        {
            return Properties.String(Names.Action);
        }

        public ViewAction Action(string? action)
        {
            Properties.String(Names.Action, action);
            return this;
        }

        [Bindable(true)]
        public string? ViewName()
        {
            return Properties.String(Names.ViewName);
        }

        public ViewAction ViewName(string? viewName)
        {
            Properties.String(Names.ViewName, viewName);
            return this;
        }


        public ViewAction() : base(Names.View)
        {

        }

        public ViewAction(PropertyCollection properties) : base(properties)
        {

        }
    }
}
