/*
 * Defines the base form definition. Every value lives in the inherited property collection. Typed
 * wrappers for open actions, operations, commands, behaviors, files and the part reference are
 * cached in fields built over sub-collections of it. Getters read through to the properties or
 * fall back to an empty ordered sequence, and setters write both the field and the properties. The
 * constructor and onPropertiesSet recreate the fields from stored sub-collections. Before a build,
 * Prepare makes sure the four collections exist, Culturize hands a tokenizer down to subclasses,
 * and only commands are exposed as directive containers.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.app.parts;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System.Collections.Generic;
using System.ComponentModel;
using alnevan.galnelio.hub.definition.form.action;
using alnevan.galnelio.hub.definition.form.behavior;
using alnevan.galnelio.hub.form;

namespace alnevan.galnelio.hub.definition.form {
	[Abstract]
	public class Form : Propertied, IBuild, IAppPartReference, IDirectiveContainerEnumerable {
		/// <summary>
		/// Each collection field stays null until a create helper, prepare or a rebuild finds or
		/// makes its sub-collection; the getters hide that null behind an empty sequence.
		/// </summary>
		protected OperationCollection _operations;
		protected ActionCollection _openActions;
		protected FormFiles _formFiles;
		protected BehaviorCollection _behaviors;
		protected CommandCollection _commands;
		private PartsReference _partReference;

		[Bindable(true)]
		public string Name() {
			return Properties.String(Names.Name);
		}

		[Bindable(true)]
		public string Title() {
			return Properties.String(Names.Title);
		}

		[Bindable(true)]
		public string AppHosts() {
			return Properties.String(Names.AppHosts);
		}

		[Bindable(true)]
		public string Action() {
			return Properties.String(Names.Action);
		}

		[Bindable(true)]
		[EntityDefEditor(true, true)]
		public string EntityDef() {
			return Properties.String(Names.EntityDef);
		}

		[Bindable(true)]
		[ViewDefEditor]
		public string ViewDef() {
			return Properties.String(Names.ViewDef);
		}

		[Bindable(true)]
		public FormFiles Files() {
			return _formFiles;
		}

		/// <summary>
		/// Keeps the field and the stored properties in step; passing null clears the field and
		/// also stores null under Names.Files.
		/// </summary>
		public Form Files(FormFiles formFiles) {
			_formFiles = formFiles;
			Properties.Properties(Names.Files, formFiles?.Properties);
			return this;
		}

		[Bindable(true)]
		public IOrdered<Action> OpenActions() {
			// Falls back to a shared empty sequence, so callers can enumerate without a null check
			// even before prepare has run.
			return _openActions ?? OrderedHelper<Action>.Empty;
		}

		[Bindable(true)]
		public IOrdered<Operation> Operations() {
			return _operations ?? OrderedHelper<Operation>.Empty;
		}

		[Bindable(true)]
		public IOrdered<Behavior> Behaviors() {
			return _behaviors ?? OrderedHelper<Behavior>.Empty;
		}

		/// <summary>
		/// Creates the behavior collection on first use, then appends. It returns Form rather than
		/// the subclass type, so calls chained after it see only Form members.
		/// </summary>
		public Form Behavior(Behavior behavior) {
			createBehaviors();
			_behaviors.Add(behavior);
			return this;
		}

		[Bindable(true)]
		public IOrdered<Command> Commands() {
			return _commands ?? OrderedHelper<Command>.Empty;
		}

		/// <summary>
		/// Defaults to false; Import overrides it to return true.
		/// </summary>
		public virtual bool IsStatic() {
			return false;
		}

		public PartsReference PartReference() {
			return _partReference;
		}

		/// <summary>
		/// Writes under the literal key "PartReference", the same key onPropertiesSet reads back,
		/// so the two must change together.
		/// </summary>
		public Form PartReference(PartsReference partReference) {
			Properties.Properties("PartReference", partReference?.Properties);
			_partReference = partReference;
			return this;
		}

		public Form(string name) : base(name) { }

		/// <summary>
		/// Rebuilds only those of the four collections whose sub-collections are stored; a missing
		/// one leaves its field null until a create helper or prepare runs. Files and the part
		/// reference are read back in onPropertiesSet.
		/// </summary>
		public Form(PropertyCollection properties) : base(properties) {
			var openActions = properties.Properties(Names.OpenActions);
			if (openActions != null) {
				_openActions = new ActionCollection(openActions);
			}

			var operations = properties.Properties(Names.Operations);
			if (operations != null) {
				_operations = new OperationCollection(operations);
			}

			var commands = properties.Properties(Names.Commands);
			if (commands != null) {
				_commands = new CommandCollection(commands);
			}

			var behaviors = properties.Properties(Names.Behaviors);
			if (behaviors != null) {
				_behaviors = new BehaviorCollection(behaviors);
			}
		}

		/// <summary>
		/// Each create helper makes its collection only when the field is null, so calling it again
		/// never drops existing items.
		/// </summary>
		private void createBehaviors() {
			if (_behaviors == null) {
				_behaviors = new BehaviorCollection(Properties.New(Names.Behaviors));
			}
		}

		protected void createOpenActions() {
			if (_openActions == null) {
				_openActions = new ActionCollection(Properties.New(Names.OpenActions));
			}
		}

		protected void createOperations() {
			if (_operations == null) {
				_operations = new OperationCollection(Properties.New(Names.Operations));
			}
		}

		protected void createCommands() {
			if (_commands == null) {
				_commands = new CommandCollection(Properties.New(Names.Commands));
			}
		}

		/// <summary>
		/// Public entry that defers to the virtual culturize; the base version does nothing, so
		/// only subclasses such as GanttChart translate anything.
		/// </summary>
		public void Culturize(System.Func<string, string> tokenizer) {
			culturize(tokenizer);
		}

		protected virtual void culturize(System.Func<string, string> tokenizer) { }

		/// <summary>
		/// Explicit interface member that routes to the virtual prepare, so subclasses can add
		/// their own setup after calling the base.
		/// </summary>
		void IBuild.Prepare() {
			prepare();
		}

		/// <summary>
		/// Ensures all four collections exist, so later Add calls find a collection to add to.
		/// </summary>
		protected virtual void prepare() {
			createBehaviors();
			createOpenActions();
			createOperations();
			createCommands();
		}

		/// <summary>
		/// Reloads the files, open actions, operations, commands, behaviors and part reference from
		/// newly set properties.
		/// </summary>
		protected override void onPropertiesSet() {
			// Runs the base hook first. After that, each field is replaced only when its
			// sub-collection is present, so an absent key leaves the previous object in place
			// instead of clearing it.
			base.onPropertiesSet();
			var openActions = Properties.Properties(Names.OpenActions);
			if (openActions != null) {
				_openActions = new ActionCollection(openActions);
			}

			var operations = Properties.Properties(Names.Operations);
			if (operations != null) {
				_operations = new OperationCollection(operations);
			}

			var files = Properties.Properties(Names.Files);
			if (files != null) {
				_formFiles = new FormFiles(files);
			}

			var commands = Properties.Properties(Names.Commands);
			if (commands != null) {
				_commands = new CommandCollection(commands);
			}

			var behaviors = Properties.Properties(Names.Behaviors);
			if (behaviors != null) {
				_behaviors = new BehaviorCollection(behaviors);
			}

			var partReference = Properties.Properties("PartReference");
			if (partReference != null) {
				_partReference = new PartsReference(partReference);
			}
		}

		/// <summary>
		/// Only commands count as directive containers; with no commands this yields the empty
		/// sequence.
		/// </summary>
		public IEnumerable<IDirectiveContainer> GetDirectiveContainers() {
			return Commands();
		}

		/// <summary>
		/// Property keys shared with subclasses. A subclass that declares its own Names class, as
		/// Import does, hides this one inside its own body.
		/// </summary>
		protected static class Names {
			public const string Form = "Form";
			public const string Name = "Name";
			public const string Title = "Title";
			public const string Operations = "Operations";
			public const string OpenActions = "OpenActions";
			public const string EntityDef = "EntityDef";
			public const string ViewDef = "ViewDef";
			public const string Action = "Action";
			public const string Files = "Files";
			public const string Behaviors = "Behaviors";
			public const string Commands = "Commands";
			public const string AppHosts = "AppHosts";
			public const string CreateFieldDefs = "CreateFieldDefs";
			public const string ReviewFieldDefs = "ReviewFieldDefs";
		}
	}
}
