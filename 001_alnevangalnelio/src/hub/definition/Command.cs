/*
 * Defines a command: its name, label, actor lists, behaviour flags and nested parts, all stored in
 * one property tree. The nested parts are directives, visibility and enabling conditions, a
 * prompt, a permission, execution options, path events and internal settings. Simple values are
 * read and written directly on Properties. Nested parts are cached in fields that are views over
 * child nodes. Collections are created lazily on first add or in IBuild.Prepare, and every cached
 * field is rebuilt from existing nodes in onPropertiesSet. Getters return empty sequences or null
 * when a part is absent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.execution;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.hub.definition.directive;

namespace alnevan.galnelio.hub.definition
{
    [Bindable( BindableSupport.Yes )]
    public class Command : Propertied, IBuild, IDirectiveContainer, IPropertied
    {
        /// <summary>
        /// Cached wrappers over child nodes; each stays null until written or found by
        /// onPropertiesSet, and getters rely on that.
        /// </summary>
        protected DirectiveCollection _directives;
        protected ConditionCollection _visibleWhen;
        protected ConditionCollection _enabledWhen;
        protected Permission _permission;
        protected Prompt _prompt;        
        protected ExecutionOptionCollection _executionOptions;
        protected PathEventCollection _pathEvents;
        protected CommandInternal _internal;

        /// <summary>
        /// Key names for the stored values; the Type and Internal nodes use literal strings in
        /// their own members instead.
        /// </summary>
        private static class Names {
            public const string Command = "Command";

            public const string Actors = "Actors";
            public const string DenyActors = "DenyActors";
            public const string Name = "Name";
            public const string Label = "Label";
            public const string Directives = "Directives";
            public const string DisableBatching = "DisableBatching";
            public const string DisableCommit = "DisableCommit";
            public const string DisablePersistence = "DisablePersistence";
            public const string DisableValidation = "DisableValidation";
            public const string DisableRefreshLog = "DisableRefreshLog";
            public const string VisibleWhen = "VisibleWhen";
            public const string EnabledWhen = "EnabledWhen";
            public const string Rebind = "Rebind";
            public const string Action = "Action";
            public const string GroupName = "GroupName";
            public const string Prompt = "Prompt";
            public const string Sets = "Sets";
            public const string Permission = "Permission";
            public const string DataTag = "DataTag";
            public const string ExecutionOptions = "ExecutionOptions";
            public const string Identifiers = "Identifiers";
            public const string PathEvents = "PathEvents";
        }

        [Bindable( BindableSupport.Yes )]
        public string Name()
        {
            return Properties.String( Names.Name );
        }

        public Command Name( string name )
        {
            Properties.String( Names.Name, name );

            return this;
        }

        [Bindable( BindableSupport.Yes )]
        [DataTagEditor]
        public string DataTag()
        {
            return Properties.String( Names.DataTag );
        }

        public Command DataTag( string dataTag )
        {
            Properties.String( Names.DataTag, dataTag );

            return this;
        }

        /// <summary>
        /// The editor attribute marks Everyone as the default for allowed actors, while DenyActors
        /// below marks None.
        /// </summary>
        [Bindable( BindableSupport.Yes )]
        [ActorsEditor( ActorsEditorAttribute.DefaultActor.Everyone )]
        public string Actors()
        {
            return Properties.String( Names.Actors );
        }

        public Command Actors( string actors )
        {
            Properties.String( Names.Actors, actors );

            return this;
        }

        [Bindable( BindableSupport.Yes )]
        [ActorsEditor( ActorsEditorAttribute.DefaultActor.None )]
        public string DenyActors()
        {
            return Properties.String( Names.DenyActors );
        }

        public Command DenyActors( string denyActors )
        {
            Properties.String( Names.DenyActors, denyActors );

            return this;
        }

        [Bindable( BindableSupport.Yes )]
		[LabelEditor]
        public string Label()
        {
            return Properties.String( Names.Label );
        }

        public Command Label( string label )
        {
            Properties.String( Names.Label, label );

            return this;
        }

        [Bindable( BindableSupport.Yes )]
        public string GroupName()
        {
            return Properties.String( Names.GroupName );
        }

        public Command GroupName( string groupName )
        {
            Properties.String( Names.GroupName, groupName );

            return this;
        }

        [Bindable( BindableSupport.Yes )]
        public string Action()
        {
            return Properties.String( Names.Action );
        }

        public Command Action( string action )
        {
            Properties.String( Names.Action, action );

            return this;
        }

        [Bindable( BindableSupport.Yes )]
        public bool? DisableBatching()
        {
            return Properties.BoolOrDefault( Names.DisableBatching );
        }

        /// <summary>
        /// Passing null is handed straight to Properties.Bool, so what a null does to the stored
        /// key depends on that call.
        /// </summary>
        public Command DisableBatching( bool? disableBatching )
        {
            Properties.Bool( Names.DisableBatching, disableBatching );

            return this;
        }
        [Bindable( BindableSupport.Yes )]
        public bool? DisablePersistence()
        {
            return Properties.BoolOrDefault( Names.DisablePersistence );
        }

        public Command DisablePersistence( bool? disablePersistence )
        {
            Properties.Bool( Names.DisablePersistence, disablePersistence );

            return this;
        }
        [Bindable( BindableSupport.Yes )]
        public bool? DisableCommit()
        {
            return Properties.BoolOrDefault( Names.DisableCommit );
        }

        public Command DisableCommit( bool? disableCommit )
        {
            Properties.Bool( Names.DisableCommit, disableCommit );

            return this;
        }
        [Bindable( BindableSupport.Yes )]
        public bool? DisableValidation()
        {
            return Properties.BoolOrDefault( Names.DisableValidation );
        }

        public Command DisableValidation( bool? disableValidation )
        {
            Properties.Bool( Names.DisableValidation, disableValidation );

            return this;
        }

        [Bindable( BindableSupport.Yes )]
        public bool? Rebind()
        {
            return Properties.BoolOrDefault( Names.Rebind );
        }

        public Command Rebind( bool? rebind )
        {
            Properties.Bool( Names.Rebind, rebind );

            return this;
        }

        [Bindable( BindableSupport.Yes )]
        public bool? DisableRefreshLog()
        {
            return Properties.BoolOrDefault( Names.DisableRefreshLog );
        }

        public Command DisableRefreshLog( bool? disableRefreshLog )
        {
            Properties.Bool( Names.DisableRefreshLog, disableRefreshLog );

            return this;
        }

        /// <summary>
        /// Sets and Identifiers are kept as plain strings; no parsing or splitting happens here.
        /// </summary>
        [Bindable( BindableSupport.Yes )]
        public string Sets()
        {
            return Properties.String( Names.Sets );
        }

        public Command Sets( string sets )
        {
            Properties.String( Names.Sets, sets );

            return this;
        }

        [Bindable( BindableSupport.Yes )]
        public string Identifiers()
        {
            return Properties.String( Names.Identifiers );
        }

        public Command Identifiers( string identifiers )
        {
            Properties.String( Names.Identifiers, identifiers );

            return this;
        }
        
        [Bindable( BindableSupport.Yes )]
        public IOrdered<ExecutionOption> ExecutionOptions()
        {
            // Falls back to a shared empty sequence so callers can enumerate without a null check.
            return _executionOptions ?? OrderedHelper<ExecutionOption>.Empty;
        }


        /// <summary>
        /// Adds an execution option to this command.
        /// </summary>
        /// <param name="executionOption">Execution option being added</param>
        /// <returns></returns>
        public Command ExecutionOption( ExecutionOption executionOption )
        {
            // The collection and its ExecutionOptions node are created on the first add, so a
            // command with no options has no such node.
            createExecutionOptions();

            _executionOptions.Add( executionOption );

            return this;
        }

        /// <summary>
        /// Creates the node once; repeated calls from Prepare and from adds keep the existing
        /// collection.
        /// </summary>
        private void createExecutionOptions()
        {
            if ( _executionOptions == null )
            {
                _executionOptions = new ExecutionOptionCollection( Properties.New( Names.ExecutionOptions ) );
            }
        }

        /// <summary>
        /// Adds a path event definition to the command.
        /// </summary>
        /// <param name="pathEvent">Path event to be added to the collection.</param>
        /// <returns></returns>
		public Command PathEvent( PathEvent pathEvent)
        {
            // Same lazy pattern as execution options: the PathEvents node appears only when the
            // first event is added or Prepare runs.
            createPathEvents();

            _pathEvents.Add( pathEvent );

            return this;
        }

        private void createPathEvents()
        {
            if (_pathEvents == null)
            {
                _pathEvents = new PathEventCollection(Properties.New(Names.PathEvents));
            }
        }

        /// <summary>
        /// Removes a particular PathEvent from the command's collection.
        /// </summary>
        /// <param name="pathEvent">Path Event to be removed.</param>
        /// <returns></returns>
		public Command RemovePathEvent(PathEvent pathEvent)
        {
            // A command with no path events is left untouched rather than given an empty
            // collection.
            _pathEvents?.Remove( pathEvent );

            return this;
        }

        /// <summary>
        /// Collection of command path events for any defined paths.
        /// </summary>
        [Bindable( BindableSupport.Yes )]
        public IOrdered<PathEvent> PathEvents()
        {
            return _pathEvents ?? OrderedHelper<PathEvent>.Empty;
        }

        public Command Directive( Directive directive )
        {
            // Creates the Directives collection before the add, so the first directive also
            // creates its node.
            createDirectives();

            _directives.Add( directive );

            return this;
        }

        private void createDirectives()
        {
            if ( _directives == null )
            {
                _directives = new DirectiveCollection( Properties.New( Names.Directives ) );
            }
        }

        /// <summary>
        /// Does nothing when no directives collection exists.
        /// </summary>
        public Command RemoveDirective( Directive directive )
        {
            _directives?.Remove( directive );

            return this;
        }

        [Bindable (BindableSupport.Yes)]
        public IOrdered<Directive> Directives()
        {
            return _directives ?? OrderedHelper<Directive>.Empty;
        }

        [Bindable (BindableSupport.Yes)]
		public Condition VisibleWhen()
        {
            // The condition is held in a collection but used as a single value: only the first
            // element is returned, and null when none was ever set.
            var v = _visibleWhen;
            if ( v == null ) {
                return null;
            }

            return v.FirstOrDefault();
        }

        /// <summary>
        /// Unlike Collaboration.EnableWhen, this creates the collection even when null is passed.
        /// Setting null leaves an empty VisibleWhen node that the getter reads as null.
        /// </summary>
        public Command VisibleWhen( Condition visibleWhen ) {
            if ( _visibleWhen == null ) {
                _visibleWhen = new ConditionCollection( Properties.New( Names.VisibleWhen ) );
            }
            else {
                _visibleWhen.Clear();
            }

            if ( visibleWhen != null ) {
                _visibleWhen.Add( visibleWhen );
            }

            return this;
        }

        [Bindable( BindableSupport.Yes )]
        public Condition EnabledWhen()
        {
            // Works like VisibleWhen: the first element of the collection, or null.
            var e = _enabledWhen;
            if ( e == null ) {
                return null;
            }

            return e.FirstOrDefault();
        }

        /// <summary>
        /// Clears before adding, so the collection holds at most one condition; null leaves it
        /// empty.
        /// </summary>
        public Command EnabledWhen( Condition enabledWhen )
        {
            if ( _enabledWhen == null ) {
                _enabledWhen = new ConditionCollection( Properties.New( Names.EnabledWhen ) );
            }
            else {
                _enabledWhen.Clear();
            }

            if ( enabledWhen != null ) {
                _enabledWhen.Add( enabledWhen );
            }

            return this;
        }

        [Bindable( BindableSupport.Yes )]
        public Prompt Prompt()
        {
            // Not created lazily; returns null unless a prompt was set or found in the tree.
            return _prompt;
        }

        public Command Prompt( Prompt prompt )
        {
            // Field and stored node are updated together so onPropertiesSet later rebuilds the
            // same prompt; null clears both.
            _prompt = prompt;

            Properties.Properties( Names.Prompt, ( prompt != null ? prompt.Properties : null ) );

            return this;
        }

        [Bindable( BindableSupport.Yes )]
        public Permission Permission()
        {
            return _permission;
        }

        public Command Permission( Permission permission )
        {
            // Same pairing as Prompt: the field and the Permission node are kept in step, and null
            // clears both.
            _permission = permission;

            Properties.Properties( Names.Permission, ( permission != null ? permission.Properties : null ) );

            return this;
        }

        [Bindable( BindableSupport.Yes )]
        public CommandInternal Internal()
        {
            return _internal;
        }

        public Command Internal(CommandInternal internalSetting)
        {
            // Adds the setting's own property collection as a child instead of storing it under a
            // key. It is found again under the name Internal, which is the node name
            // CommandInternal's default constructor uses.
            _internal = internalSetting;

            Properties.Add(internalSetting.Properties);

            return this;
        }

        [Bindable( BindableSupport.Yes )]
        public CommandType? Type()
        {
            // Stored under the literal key Type; EnumOrNull gives null when the key is unset.
            return Properties.EnumOrNull<CommandType>("Type");
        }

        public Command Type(CommandType? type)
        {
            Properties.Enum("Type", type);

            return this;
        }

        public Command():base (Names.Command) {
        }

        public Command( string name ): base( name ) {
        }

        public Command( PropertyCollection propertyCollection ) : base(propertyCollection) {
        }

        /// <summary>
        /// Builds a new Command over a cloned property tree, so onPropertiesSet rebuilds its
        /// wrappers. Subclasses override this to keep their own type.
        /// </summary>
        public virtual Command Clone() {
            return new Command(Properties.Clone());
        }

        /// <summary>
        /// Rebuilds each cached wrapper from its node when present. Absent nodes leave the current
        /// field unchanged, so a stale wrapper is not cleared here.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var directives = Properties.Properties( Names.Directives );
            if ( directives != null )
            {
                _directives = new DirectiveCollection( directives );
            }

            var visibleWhen = Properties.Properties( Names.VisibleWhen );
            if ( visibleWhen != null )
            {
                _visibleWhen = new ConditionCollection( visibleWhen );
            }

            var enabledWhen = Properties.Properties( Names.EnabledWhen );
            if ( enabledWhen != null )
            {
                _enabledWhen = new ConditionCollection( enabledWhen );
            }

            var promptProperties = Properties.Properties( Names.Prompt );
            if ( promptProperties != null )
            {
                _prompt = new Prompt( promptProperties );
            }

            var permissionProperties = Properties.Properties( Names.Permission );
            if ( permissionProperties != null )
            {
                _permission = new Permission( permissionProperties );
            }

            var executionCollection = Properties.Properties( Names.ExecutionOptions );
            if ( executionCollection != null )
            {
                _executionOptions = new ExecutionOptionCollection( executionCollection );
            }

            var pathEvents = Properties.Properties( Names.PathEvents );
            if (pathEvents != null )
            {
                _pathEvents = new PathEventCollection(pathEvents);
            }


            // Looks up the node by the literal Internal, matching the name CommandInternal uses by
            // default.
            var internalProperties = Properties.Properties("Internal");
            if(internalProperties != null)
            {
                _internal = new CommandInternal(internalProperties);
            }
        }

        /// <summary>
        /// Ensures the three collections and their nodes exist before a build step. Conditions,
        /// prompt, permission and internal settings are not created here.
        /// </summary>
        void IBuild.Prepare() {
            createDirectives();
            createPathEvents();
            createExecutionOptions();
        }
    }
}
