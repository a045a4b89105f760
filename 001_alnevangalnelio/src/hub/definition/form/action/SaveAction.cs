/*
 * Defines a save action with two boolean settings kept in the inherited Properties collection;
 * each setter writes its key and returns the instance for chaining.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.form.action
{
    [Bindable(true)]
    public class SaveAction : Action
    {
        internal class Names
        {
            public const string Save                       = "Save";
            public const string CheckLegacyWorkflowTriggers = "CheckLegacyWorkflowTriggers";
            public const string WriteLegacyHistory          = "WriteLegacyHistory";
        }


        [Bindable(true)]
        public bool CheckLegacyWorkflowTriggers()
        {
            // The false fallback makes an unset key read as false, and the ! asserts that
            // BoolOrDefault returns a value when given that fallback, so .Value yields a plain
            // bool.
            return Properties.BoolOrDefault(Names.CheckLegacyWorkflowTriggers, false)!.Value;
        }

        public SaveAction CheckLegacyWorkflowTriggers(bool checkLegacyWorkflowTriggers)
        {
            Properties.Bool(Names.CheckLegacyWorkflowTriggers, checkLegacyWorkflowTriggers);
            return this;
        }

        [Bindable(true)]
        public bool WriteLegacyHistory()
        {
            // Uses the same fallback, so an unset key reads as false.
            return Properties.BoolOrDefault(Names.WriteLegacyHistory, false)!.Value;
        }

        public SaveAction WriteLegacyHistory(bool writeLegacyHistory)
        {
            Properties.Bool(Names.WriteLegacyHistory, writeLegacyHistory);
            return this;
        }



        public SaveAction() : base(Names.Save)
        {

        }

        public SaveAction(PropertyCollection properties) : base(properties) { }
    }
}
