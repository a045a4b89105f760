/*
 * Adds fluent setters to Form, typed by T so that chained calls keep the subclass type.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.form.action;
using alnevan.galnelio.property;


namespace alnevan.galnelio.hub.definition.form {
	public class Form<T> : Form where T : Form {
		public T Name(string name) {
			Properties.String(Names.Name, name);

			// The as cast yields null when this instance is not a T, so each subclass names itself
			// as T, as GanttChart and Import do.
			return this as T;
		}

		public T Title(string title) {
			Properties.String(Names.Title, title);

			return this as T;
		}

		public T Action(string action) {
			Properties.String(Names.Action, action);

			return this as T;
		}

		public T EntityDef(string entityDef) {
			Properties.String(Names.EntityDef, entityDef);

			return this as T;
		}

		public T ViewDef(string viewDef) {
			Properties.String(Names.ViewDef, viewDef);

			return this as T;
		}

		public T AppHosts(string name) {
			Properties.String(Names.AppHosts, name);

			return this as T;
		}

		/// <summary>
		/// The add methods create their collection on first use and return Form&lt;T&gt; rather
		/// than T, so subclass-only setters cannot follow them in a chain.
		/// </summary>
		public Form<T> OpenAction(Action openAction) {
			createOpenActions();
			_openActions.Add(openAction);

			return this;
		}

		public Form<T> Operation(Operation operation) {
			createOperations();
			_operations.Add(operation);

			return this;
		}

		public Form<T> Command(Command command) {
			createCommands();
			_commands.Add(command);

			return this;
		}
		/// <summary>
		/// Protected, so only subclasses choose the stored form name.
		/// </summary>
		protected Form(string formName) : base(formName) { }

		public Form(PropertyCollection properties) : base(properties) { }
	}
}
