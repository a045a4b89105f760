/*
 * Defines a form operation: a name, a label, a list of actions to run, optional enabled and
 * visible conditions, and nullable flags for skipping validation and closing the form. Values live
 * in the property collection. The action list and the two condition collections are cached in
 * fields, created on demand by the setters and rebuilt in onPropertiesSet. Prepare creates only
 * the action list.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.hub.definition.form.action;

namespace alnevan.galnelio.hub.definition.form {
	[Bindable(true)]
	public class Operation : Propertied, IBuild {
		private ActionCollection _actions;
		private ConditionCollection _enabledWhen;
		private ConditionCollection _visibleWhen;

		[Bindable(true)]
		public string Name() {
			return Properties.String(Names.Name);
		}

		public Operation Name(string name) {
			Properties.String(Names.Name, name);
			return this;
		}

		[Bindable(true)]
		[LabelEditor]
		public string Label() {
			return Properties.String(Names.Label);
		}

		public Operation Label(string label) {
			Properties.String(Names.Label, label);
			return this;
		}

		[Bindable(true)]
		public bool? DisableValidation() {
			// Nullable, unlike Visible or IsSelected, which pass a default of true; callers handle
			// a missing value themselves.
			return Properties.BoolOrDefault(Names.DisableValidation);
		}

		public Operation DisableValidation(bool? disableValidation) {
			Properties.Bool(Names.DisableValidation, disableValidation);

			return this;
		}

		/// <summary>
		/// Creates the action list on first use and appends, so actions keep the order in which
		/// they were added.
		/// </summary>
		public Operation Action(Action action) {
			createActions();
			_actions.Add(action);
			return this;
		}

		[Bindable(true)]
		public IOrdered<Action> Actions() {
			return _actions ?? OrderedHelper<Action>.Empty;
		}
		[Bindable(true)]
		public Condition EnabledWhen() {
			// The condition is kept as a one-item collection; this returns null when none was set
			// or after it was cleared.
			return _enabledWhen?.FirstOrDefault();
		}

		/// <summary>
		/// Clears before adding, so at most one condition stays. Passing null leaves an empty
		/// collection, and EnabledWhen() then returns null.
		/// </summary>
		public Operation EnabledWhen(Condition enabledWhen) {
			_enabledWhen?.Clear();
			if (enabledWhen != null) {
				if (_enabledWhen == null) {
					_enabledWhen = new ConditionCollection(Properties.New(Names.EnabledWhen));
				}
				_enabledWhen.Add(enabledWhen);
			}
			return this;
		}
		[Bindable(true)]
		public Condition VisibleWhen() {
			return _visibleWhen?.FirstOrDefault();
		}

		/// <summary>
		/// Same clear-then-add pattern as EnabledWhen, stored under Names.VisibleWhen.
		/// </summary>
		public Operation VisibleWhen(Condition visibleWhen) {
			_visibleWhen?.Clear();
			if (visibleWhen != null) {
				if (_visibleWhen == null) {
					_visibleWhen = new ConditionCollection(Properties.New(Names.VisibleWhen));
				}
				_visibleWhen.Add(visibleWhen);
			}
			return this;
		}
		[Bindable(true)]
		public bool? CloseForm() {
			return Properties.BoolOrDefault(Names.CloseForm);
		}

		public Operation CloseForm(bool? closeForm) {
			Properties.Bool(Names.CloseForm, closeForm);

			return this;
		}

		public Operation() : base("Operation") { }

		public Operation(PropertyCollection properties) : base(properties) { }

		/// <summary>
		/// Protected, so subclasses can make sure the action list exists before adding to it.
		/// </summary>
		protected void createActions() {
			if (_actions == null) {
				_actions = new ActionCollection(Properties.New(Names.Actions));
			}
		}

		protected override void onPropertiesSet() {
			// Each field is replaced only when its key is present; otherwise the previous object
			// stays.
			base.onPropertiesSet();
			var actions = Properties.Properties(Names.Actions);
			if (actions != null) {
				_actions = new ActionCollection(actions);
			}
			var enabledWhen = Properties.Properties(Names.EnabledWhen);
			if (enabledWhen != null) {
				_enabledWhen = new ConditionCollection(enabledWhen);
			}
			var visibleWhen = Properties.Properties(Names.VisibleWhen);
			if (visibleWhen != null) {
				_visibleWhen = new ConditionCollection(visibleWhen);
			}
		}

		/// <summary>
		/// Creates only the action list; the condition collections stay null until set.
		/// </summary>
		void IBuild.Prepare() {
			createActions();
		}

		protected static class Names {
			public const string Name = "Name";
			public const string Label = "Label";
			public const string DisableValidation = "DisableValidation";
			public const string Actions = "Actions";
			public const string EnabledWhen = "EnabledWhen";
			public const string VisibleWhen = "VisibleWhen";
			public const string CloseForm = "CloseForm";
		}
	}
}
