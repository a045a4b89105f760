/*
 * Reads and writes a workflow step definition. It covers four text fields, then lists of events,
 * groups, roles and commands, a platform script and an optional migration block. Each list goes to
 * its own loader (WorkflowEventLoader, GroupLoader, AppRoleLoader, LegacyHubCommandLoader),
 * created per call and asked for the whole list at once. createFromXml and createXml handle the
 * same set of parts in the same order, so a new property has to be added to both.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.group.loader;
using alnevan.galnelio.hub.definition.legacy;
using alnevan.galnelio.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow.migration;

namespace alnevan.galnelio.workflow.loader
{
    /// <summary>
    /// WorkflowStepDef Loader.
    /// </summary>
    public class WorkflowStepDefLoader : LoaderBase<WorkflowStepDef>
    {
        #region Constructors

        /// <summary>
        /// Step is the element name here, which is why WorkflowStepLoader reads the definition from
        /// a child named Step inside its own Step element.
        /// </summary>
        public WorkflowStepDefLoader( )
            : base( "Step", "Steps" )
        {
        }

        #endregion // Constructors


        #region Methods

        protected override void createFromXml( XElement workflowStepXml, WorkflowStepDef workflowStep )
        {
            // The four text fields go through GetString here and SetValue on write, always under
            // the same names.
            workflowStep.DefaultView = workflowStepXml.GetString( "DefaultView" );

            workflowStep.Description = workflowStepXml.GetString( "Description" );

            workflowStep.Label = workflowStepXml.GetString( "Label" );

            workflowStep.Name = workflowStepXml.GetString( "Name" );

            // Each list is optional. A missing element leaves the property as it was, while a
            // present one replaces it with a new List built from the loader's sequence.
            var eventsXml = workflowStepXml.Element( "Events" );
            if ( eventsXml != null )
            {
                var loader = new WorkflowEventLoader();
                workflowStep.Events = loader.CreateListFromXml( eventsXml ).ToList();
            }

            var groupsXml = workflowStepXml.Element( "Groups" );
            if ( groupsXml != null )
            {
                var loader = new GroupLoader();

                workflowStep.Groups = loader.CreateListFromXml( groupsXml ).ToList();
            }

            var rolesXml = workflowStepXml.Element( "Roles" );
            if ( rolesXml != null )
            {
                var loader = new AppRoleLoader();

                workflowStep.Roles = loader.CreateListFromXml( rolesXml ).ToList();
            }

            var commandsXml = workflowStepXml.Element( "Commands" );
            if ( commandsXml != null )
            {
                var loader = new LegacyHubCommandLoader();

                workflowStep.Commands = loader.CreateListFromXml( commandsXml ).ToList();
            }

            // The script is found by name beneath the step element itself, so ScriptSettingsLoader
            // decides what a missing PlatformScript yields.
            workflowStep.PlatformScript = new ScriptSettingsLoader().CreateFromParentXml( workflowStepXml, "PlatformScript" );

            // The migration block is the element named Step.StepMigration. Its contents are read
            // as a general PropertyCollection and then wrapped in a WorkflowStepDefMigration.
            var migrationXml = workflowStepXml.Element( "Step.StepMigration" );
            if ( migrationXml != null )
            {
                var migrationProperties = new PropertyCollection( migrationXml );
                workflowStep.StepMigration = new WorkflowStepDefMigration( migrationProperties );
            }
        }

        protected override void createXml( WorkflowStepDef workflowStep, XElement workflowStepXml )
        {
            workflowStepXml.SetValue( "DefaultView", workflowStep.DefaultView );

            workflowStepXml.SetValue( "Description", workflowStep.Description );

            workflowStepXml.SetValue( "Label", workflowStep.Label );

            workflowStepXml.SetValue( "Name", workflowStep.Name );

            // A list is written whenever it is non-null, so an empty list still produces its list
            // element. Reading that back assigns an empty list rather than leaving the property
            // untouched.
            if ( workflowStep.Events != null )
            {
                var loader = new WorkflowEventLoader();
                workflowStepXml.Add( loader.CreateListXml( workflowStep.Events ) );
            }

            if ( workflowStep.Groups != null )
            {
                var loader = new GroupLoader();

                workflowStepXml.Add( loader.CreateListXml( workflowStep.Groups ) );
            }

            if ( workflowStep.Roles != null )
            {
                var loader = new AppRoleLoader();

                workflowStepXml.Add( loader.CreateListXml( workflowStep.Roles ) );
            }

            if ( workflowStep.Commands != null )
            {
                var loader = new LegacyHubCommandLoader();

                workflowStepXml.Add( loader.CreateListXml( workflowStep.Commands ) );
            }

            if ( workflowStep.PlatformScript != null )
            {
                // Written beneath the step element under the same PlatformScript name that
                // createFromXml reads.
                new ScriptSettingsLoader().CreateInParentXml( workflowStepXml, "PlatformScript", workflowStep.PlatformScript );
            }

            if ( workflowStep.StepMigration != null )
            {
                // The migration element comes from the property collection's own CreateXml, so its
                // name and layout are whatever that collection produces.
                XElement migrationXml = workflowStep.StepMigration.Properties.CreateXml( );
                workflowStepXml.Add( migrationXml );
            }
        }
        #endregion // Methods
    }
}
