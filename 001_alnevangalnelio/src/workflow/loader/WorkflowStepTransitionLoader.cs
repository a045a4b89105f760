/*
 * Converts a WorkflowStepTransition to and from XML: source and target step names plus optional
 * lists of activities and guards. The names go through GetString and SetValue. The lists are
 * handed to an ActivityLoader and a WorkflowGuardLoader, created per call, under Activities and
 * Guards elements.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow.activity.loader;

namespace alnevan.galnelio.workflow.loader
{
    /// <summary>
    /// WorkflowStepTransition Loader.
    /// </summary>
    public class WorkflowStepTransitionLoader : LoaderBase<WorkflowStepTransition>
    {
        #region Constructors

        public WorkflowStepTransitionLoader( )
            : base( "StepTransition", "StepTransitions" )
        {
        }

        #endregion // Constructors


        #region Methods

        protected override void createFromXml( XElement workflowStepTransitionXml, WorkflowStepTransition workflowStepTransition )
        {
            // Source and Target are read through GetString and written by SetValue under the same
            // names.
            workflowStepTransition.Source = workflowStepTransitionXml.GetString( "Source" );

            workflowStepTransition.Target = workflowStepTransitionXml.GetString( "Target" );

            var activitiesXml = workflowStepTransitionXml.Element( "Activities" );
            if ( activitiesXml != null )
            {
                var loader = new ActivityLoader();
                // A present Activities or Guards element replaces the list with a new one; a
                // missing element leaves the property as it was.
                workflowStepTransition.Activities = loader.CreateListFromXml( activitiesXml ).ToList();
            }

            var guardsXml = workflowStepTransitionXml.Element( "Guards" );
            if ( guardsXml != null )
            {
                var loader = new WorkflowGuardLoader();
                workflowStepTransition.Guards = loader.CreateListFromXml( guardsXml ).ToList();
            }
        }

        protected override void createXml( WorkflowStepTransition workflowStepTransition, XElement appResourceXml )
        {
            appResourceXml.SetValue( "Source", workflowStepTransition.Source );

            appResourceXml.SetValue( "Target", workflowStepTransition.Target );

            // A list is written whenever it is non-null, so an empty list still produces its
            // element and reads back as an empty list.
            if ( workflowStepTransition.Activities != null )
            {
                var loader = new ActivityLoader();
                appResourceXml.Add( loader.CreateListXml( workflowStepTransition.Activities ) );
            }

            if ( workflowStepTransition.Guards != null )
            {
                var loader = new WorkflowGuardLoader();
                appResourceXml.Add( loader.CreateListXml( workflowStepTransition.Guards ) );
            }
        }

        #endregion // Methods
    }
}
