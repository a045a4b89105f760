/*
 * Holds a migration action that names an entity definition, a workflow definition, a from step and
 * a target step, each stored as a string under a literal key, with setters returning this for
 * chaining.
 */
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.app.deployment.migratedata
{
    [Bindable(true)]
    public class ChangeLegacyStep : Action
    {
        #region Construction/Destruction
        /// <summary>
        /// The name ChangeLegacyStep must match the nameof(ChangeLegacyStep) case in Action.Create
        /// for a stored instance to be rebuilt as this type.
        /// </summary>
        public ChangeLegacyStep() :
            base("ChangeLegacyStep")
        {
        }
        public ChangeLegacyStep(property.PropertyCollection properties) :
            base(properties)
        {
        }
        #endregion
        #region Methods
        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string EntityDefName()
        {
            return Properties.String("EntityDefName");
        }
        public ChangeLegacyStep EntityDefName(string entityDefName)
        {
            Properties.String("EntityDefName", entityDefName);
            return this;
        }

        [Bindable(true)]
        public string WorkflowDefName()
        {
            return Properties.String("WorkflowDefName");
        }
        public ChangeLegacyStep WorkflowDefName(string workflowDefName)
        {
            Properties.String("WorkflowDefName", workflowDefName);
            return this;
        }

        [Bindable(true)]
        public string FromStepName()
        {
            return Properties.String("FromStepName");
        }
        public ChangeLegacyStep FromStepName(string fromStepName)
        {
            Properties.String("FromStepName", fromStepName);
            return this;
        }

        [Bindable(true)]
        public string ToStepName()
        {
            // The target step is read from the StepName key, not ToStepName, and is written by
            // StepName(string); the getter and setter pair through that key even though their
            // names differ.
            return Properties.String("StepName");
        }
        public ChangeLegacyStep StepName(string toStepName)
        {
            Properties.String("StepName", toStepName);
            return this;
        }
        #endregion
    }
}
