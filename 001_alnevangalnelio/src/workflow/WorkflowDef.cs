using alnevan.galnelio.app;
using alnevan.galnelio.appresource;
using alnevan.galnelio.common;
using alnevan.galnelio.configuration;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.definition.legacy;
using alnevan.galnelio.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.script;
using alnevan.galnelio.workflow.loader;
using alnevan.galnelio.workflow.migration;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// # Legacy objects from original Alnevan code #
    /// 
    /// Detailed description of the WorkflowDef
    /// </summary>
    [Bindable(true)]
    [Loader(typeof(WorkflowDefLoader))]
    public class WorkflowDef : AppResourceBase
    {
        #region Private Members
        private ScriptSettings _platformScript;
        private EntityKey _key;
        private String _appName;
        private String _label;
        private String _documentEntityDef;
        private String _description;
        private String _startActionLabel;
        private String _version;
        private String _sourceEntityDef;
        private String _defaultView;
        private String _defaultNewView;
        private WorkflowKind _kind;
        private List<WorkflowAction> _actions;
        private List<LegacyHubActor> _actors;
        private List<WorkflowStepDef> _steps;
        private List<WorkflowStepTransition> _stepTransitions;
        private List<WorkflowMaintenanceView> _maintenanceViews;
        private List<WorkflowTrigger> _workflowTriggers;
        private ResourceContainer _resources;
        private BooleanType _debug;
        private string _inflowEntityDefName;
        private string _inflowStartActionName;
        private WorkflowDefMigration _workflowDefMigration;
        #endregion


        #region Public Properties

        /// <summary>
        /// Gets or sets the <see cref="ScriptSettings"/> for this instance.
        /// </summary>
        public ScriptSettings PlatformScript
        {
            get { return _platformScript; }
            set { _platformScript = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="EntityKey"/> for this instance
        /// </summary>
        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }


        /// <summary>
        /// Gets or sets the name of the application to which this instance belongs.
        /// </summary>
        public String AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        /// <summary>
        /// Gets or sets the label of this instance.
        /// </summary>
        public String Label
        {
            get { return _label; }
            set { _label = value; }
        }

        /// <summary>
        /// Gets or sets the name of the <see cref="EntityDef"/> used as the root <see cref="Entity"/> for
        /// this <see cref="Workflow"/> instance.
        /// </summary>
        public String DocumentEntityDef
        {
            get { return _documentEntityDef; }
            set { _documentEntityDef = value; }
        }

        /// <summary>
        /// Gets or sets the description of this instance.
        /// </summary>
        public String Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Gets or sets the label of the initial action for the new <see cref="Workflow"/>
        /// </summary>
        public String StartActionLabel
        {
            get { return _startActionLabel; }
            set { _startActionLabel = value; }
        }

        /// <summary>
        /// Gets or sets the version of this instance.
        /// </summary>
        public String Version
        {
            get { return _version; }
            set { _version = value; }
        }

        /// <summary>
        /// Gets or sets the source's entity type name for this workflow instance
        /// It is an optional value and can be empty as well.
        /// </summary>
        public String SourceEntityDef
        {
            get { return _sourceEntityDef; }
            set { _sourceEntityDef = value; }
        }

        /// <summary>
        /// Gets or sets the name of the <see cref="ViewDef"/> used for displaying the root <see cref="Entity"/> for
        /// the <see cref="Workflow"/> instance.
        /// </summary>
        public String DefaultView
        {
            get { return _defaultView; }
            set { _defaultView = value; }
        }


        /// <summary>
        /// Gets or sets the name of the <see cref="ViewDef"/> used for displaying the root <see cref="Entity"/> for
        /// the <see cref="Workflow"/> instance when it is New.
        /// </summary>
        public String DefaultNewView
        {
            get { return _defaultNewView; }
            set { _defaultNewView = value; }
        }


        /// <summary>
        /// Gets or sets the <see cref="WorkflowKind"/> for this <see cref="WorkflowDef"/>
        /// </summary>
        public WorkflowKind Kind
        {
            get 
            { 
                return _kind; 
            }

            set 
            { 
                _kind = value; 
            }
        }

        /// <summary>
        /// Gets or sets a list of <see cref="WorkflowAction"/> which are applicable across all steps of this workflow.
        /// </summary>
        public List<WorkflowAction> Actions
        {
            get 
            { 
                return _actions; 
            }

            set 
            { 
                _actions = value; 
            }
        }

        /// <summary>
        /// Gets or sets the list of <see cref="LegacyHubActor"/> which run for all appropriate steps.  <see cref="LegacyHubActor"/>'s
        /// on each of the Steps will also run.
        /// </summary>
        public List<LegacyHubActor> Actors
        {
            get 
            { 
                return _actors; 
            }

            set 
            { 
                _actors = value; 
            }
        }

        /// <summary>
        /// Gets a list of <see cref="WorkflowStepDef"/> which describe the individual steps that <see cref="Workflow"/>s
        /// can follow if there <see cref="WorkflowDef"/> follows this instance.
        /// </summary>
        public List<WorkflowStepDef> Steps
        {
            get 
            { 
                return _steps; 
            }

            set 
            { 
                _steps = value; 
            }
        }

        /// <summary>
        /// Gets or sets the list of <see cref="WorkflowStepTransition"/> which define what steps can follow a 
        /// particular <see cref="WorkflowAction"/>.
        /// </summary>
        public List<WorkflowStepTransition> StepTransitions
        {
            get 
            { 
                return _stepTransitions; 
            }

            set 
            { 
                _stepTransitions = value; 
            }
        }

        /// <summary>
        /// Gets the list of <see cref="WorkflowMaintenanceView"/> which specify the <see cref="ViewDef"/>, for a given
        /// <see cref="EntityDef"/>, which can be used to edit in this <see cref="WorkflowDef"/>.
        /// </summary>
        public List<WorkflowMaintenanceView> MaintenanceViews
        {
            get 
            { 
                return _maintenanceViews; 
            }

            set 
            { 
                _maintenanceViews = value; 
            }
        }

        /// <summary>
        /// Gets or sets the list of <see cref="WorkflowTrigger"/> which define special actions (emails and single purpose scripts)
        /// that can be taken once a particular step is reached.
        /// </summary>
        public List<WorkflowTrigger> WorkflowTriggers
        {
            get 
            { 
                return _workflowTriggers; 
            }

            set 
            { 
                _workflowTriggers = value; 
            }
        }


        /// <summary>
        /// Gets or sets the <see cref="ResourceContainer"/> instance for this app resource instance.
        /// </summary>
        public ResourceContainer Resources
        {
            get { return _resources; }
            set { _resources = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="BooleanType"/>. When set to true, tests aren't being run on data, 
        /// DebugInformation is written to the log, &amp; an Response step is never executed
        /// </summary>
        public BooleanType Debug
        {
            get { return _debug; }
            set { _debug = value; }
        }


        /// <summary>
        /// Gets or sets the name of the <see cref="EntityDef"/> which is used to start an inflow,
        /// Instead of using the {@link Subscription#getStartActionName()}
        /// </summary>
        public string InflowEntityDefName
        {
            get 
            { 
                return _inflowEntityDefName; 
            }

            set 
            { 
                _inflowEntityDefName = value; 
            }
        }


        /// <summary>
        /// Gets or sets the name of the <see cref="WorkflowAction"/> which is used to start
        /// workflow instance that results from an inflow, instead of using  
        /// {@link Subscription#getStartActionName()}
        /// </summary>
        public string InflowStartActionName
        {
            get 
            { 
                return _inflowStartActionName; 
            }

            set 
            { 
                _inflowStartActionName = value; 
            }
        }



        /// <summary>
        /// Gets or sets the <see cref="WorkflowDefMigration"/> instance for this WorkflowDef
        /// </summary>
        public WorkflowDefMigration WorkflowDefMigration
        {
            get { return _workflowDefMigration; }
            set { _workflowDefMigration = value; }
        }


        /// <summary>
        /// New Entity flow workflow definition itself, not a subscription
        /// </summary>
        public bool SkipForNewEntityFlow { get; set; }
        #endregion


        #region Constructors

        /// <summary>
        /// Initializes a new instances of this class.
        /// </summary>
        public WorkflowDef()
            : this(new EntityKey())
        {
        }

        /// <summary>
        /// Initializes a new instance of this class
        /// </summary>
        /// <param name="key">A <see cref="EntityKey"/> to instantiate this instance.</param>
        public WorkflowDef(EntityKey key)
        {
            // Every child list starts empty and non-null, so loaders and callers can add to them
            // without null checks. PlatformScript and WorkflowDefMigration stay null.
            this.Key = key;
            this.Actors = new List<LegacyHubActor>();
            this.Actions = new List<WorkflowAction>();
            this.Steps = new List<WorkflowStepDef>();
            this.StepTransitions = new List<WorkflowStepTransition>();
            this.MaintenanceViews = new List<WorkflowMaintenanceView>();
            this.Resources = new ResourceContainer();
            this.WorkflowTriggers = new List<WorkflowTrigger>();
        }



        /// <summary>
        /// Performs a deep copy of an existing instance.
        /// </summary>
        /// <param name="workflowDef">The instance to be copied.</param>
        /// <param name="copyKeys">Indicates whether or not to copy the Key property.</param>
        public WorkflowDef(WorkflowDef workflowDef, bool copyKeys) : base (workflowDef)
        {
            this.AppName = workflowDef.AppName;
            this.Label = workflowDef.Label;
            this.DocumentEntityDef = workflowDef.DocumentEntityDef;
            this.Description = workflowDef.Description;
            this.StartActionLabel = workflowDef.StartActionLabel;
            this.Version = workflowDef.Version;
            this.SourceEntityDef = workflowDef.SourceEntityDef;
            this.DefaultView = workflowDef.DefaultView;
            this.DefaultNewView = workflowDef.DefaultNewView;
            this.Kind = workflowDef.Kind;
            this.Debug = workflowDef.Debug;
            this.InflowEntityDefName = workflowDef.InflowEntityDefName;
            this.InflowStartActionName = workflowDef.InflowStartActionName;
            this.SkipForNewEntityFlow = workflowDef.SkipForNewEntityFlow;

            // When copyKeys is false, or the source key is null, the copy gets a fresh empty key
            // and so reads as a separate definition.
            if (copyKeys == true && workflowDef.Key != null)
                this.Key = new EntityKey(workflowDef.Key);
            else
                this.Key = new EntityKey();

            // Actors, MaintenanceViews and WorkflowTriggers use copy constructors without
            // copyKeys, so their keys follow their own rules and not this flag.
            this.Actors = new List<LegacyHubActor>();
            if (workflowDef.Actors != null)
            {
                foreach (LegacyHubActor obj in workflowDef.Actors)
                    this.Actors.Add(new LegacyHubActor(obj));
            }

            this.Actions = new List<WorkflowAction>();
            if (workflowDef.Actions != null)
            { 
                foreach (WorkflowAction obj in workflowDef.Actions)
                    this.Actions.Add(new WorkflowAction(obj, copyKeys));
            }

            this.Steps = new List<WorkflowStepDef>();
            if (workflowDef.Steps != null)
            {
                foreach (WorkflowStepDef obj in workflowDef.Steps)
                    this.Steps.Add(new WorkflowStepDef(obj, copyKeys));
            }

            this.StepTransitions = new List<WorkflowStepTransition>();
            if (workflowDef.StepTransitions != null)
            {
                foreach (WorkflowStepTransition obj in workflowDef.StepTransitions)
                    this.StepTransitions.Add(new WorkflowStepTransition(obj, copyKeys));
            }

            this.MaintenanceViews = new List<WorkflowMaintenanceView>();
            if (workflowDef.MaintenanceViews != null)
            {
                foreach (WorkflowMaintenanceView obj in workflowDef.MaintenanceViews)
                    this.MaintenanceViews.Add(new WorkflowMaintenanceView(obj));
            }

            this.WorkflowTriggers = new List<WorkflowTrigger>();
            if (workflowDef.WorkflowTriggers != null)
            {
                foreach (WorkflowTrigger obj in workflowDef.WorkflowTriggers)
                    this.WorkflowTriggers.Add(new WorkflowTrigger(obj));
            }

            // PlatformScript stays null on the copy when the source has none.
            if (workflowDef.PlatformScript != null)
            {
                this.PlatformScript = new ScriptSettings(workflowDef.PlatformScript);
            }

            // Resources are always constructed even if the source's Resources is null; what that
            // does with null is up to ResourceContainer.
            this.Resources = new ResourceContainer(workflowDef.Resources, copyKeys);

            // The migration is rebuilt from a copied PropertyCollection so the two definitions do
            // not share property state.
            if (workflowDef.WorkflowDefMigration != null)
            {
                PropertyCollection propCollection = new PropertyCollection(workflowDef.WorkflowDefMigration.Properties);
                this.WorkflowDefMigration = new WorkflowDefMigration(propCollection);
            }
        }
        #endregion

        /// <summary>
        /// Element and attribute names that WorkflowDefLoader reads and writes.
        /// </summary>
        public static class Xml
        {
            public const string WorkflowDef = "WorkflowDef";
            public const string WorkflowDefs = "WorkflowDefs";
            public const string AppName = "AppName";
            public const string Debug = "Debug";
            public const string DefaultNewView = "DefaultNewView";
            public const string DefaultView = "DefaultView";
            public const string Description = "Description";
            public const string DocumentEntityDef = "DocumentEntityDef";
            public const string InflowEntityDefName = "InflowEntityDefName";
            public const string InflowStartActionName = "InflowStartActionName";
            public const string Kind = "Kind";
            public const string Label = "Label";
            public const string SkipForNewEntityFlow = "SkipForNewEntityFlow";
            public const string SourceEntityDef = "SourceEntityDef";
            public const string StartActionLabel = "StartActionLabel";
            public const string Version = "Version";
        }
    }
}
