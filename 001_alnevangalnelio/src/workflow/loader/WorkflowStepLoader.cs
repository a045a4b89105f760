/*
 * Serialises a runtime WorkflowStep as its entity key, its step definition and the name of the
 * previous step. The key goes through EntityKeyLoader and the definition through
 * WorkflowStepDefLoader, each created per call.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.message.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.workflow.loader
{
    /// <summary>
    /// WorkflowStep Loader.
    /// </summary>
    public class WorkflowStepLoader : LoaderBase<WorkflowStep>
    {
        #region Constructors

        public WorkflowStepLoader( )
            : base( "Step", "Steps" )
        {
        }

        #endregion // Constructors


        #region Methods

        protected override void createFromXml( XElement workflowStepXml, WorkflowStep workflowStep )
        {
            var keyXml = workflowStepXml.Element( "Key" );
            workflowStep.Key = new EntityKeyLoader().CreateFromXml( keyXml );

            var stepDefXml = workflowStepXml.Element( "Step" );
            // The definition sits in a child also named Step, nested inside this loader's own Step
            // element, because WorkflowStepDefLoader is constructed with that name.
            workflowStep.StepDefinition = new WorkflowStepDefLoader().CreateFromXml( stepDefXml );

            workflowStep.PreviousStepName = workflowStepXml.GetString( "PreviousStepName" );
        }

        protected override void createXml( WorkflowStep workflowStep, XElement workflowStepXml )
        {
            // The key and the definition are added as child elements before PreviousStepName is
            // set.
            workflowStepXml.Add( new EntityKeyLoader().CreateXml( workflowStep.Key ) );

            workflowStepXml.Add( new WorkflowStepDefLoader().CreateXml( workflowStep.StepDefinition ) );

            workflowStepXml.SetValue( "PreviousStepName", workflowStep.PreviousStepName );
        }

        #endregion // Methods
    }
}
