/*
 * Holds a recurrence's definitions together with an ordered list of operations, all stored as
 * child collections of the directive's properties. The operation list is created lazily by
 * Operation(...) or by Prepare, and onPropertiesSet restores both the list and the definitions
 * from loaded data.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive.recurrence
{
	[Bindable(true)]
	public class RecurrenceDirective : Directive, IBuild
	{
		private RecurrenceDefinition _definitions;
		private RecurrenceOperationCollection _operations;

		[Bindable(true)]
		public RecurrenceDefinition Definitions()
		{
			return _definitions;
		}

		public RecurrenceDirective Definitions(RecurrenceDefinition definitions)
		{
			Properties.Properties(Names.RecurrenceDefinition, definitions?.Properties);
			_definitions = definitions;

			return this;
		}

		public RecurrenceDirective Operation(RecurrenceOperation operation)
		{
			createOperations();
			_operations.Add(operation);
			return this;
		}

		private void createOperations()
		{
			if (_operations == null)
			{
				_operations = new RecurrenceOperationCollection(
						Properties.New(Names.RecurrenceOperations)
				);
			}
		}

		/// <summary>
		/// Does nothing when no operation list exists yet, so removing from a fresh directive is
		/// harmless.
		/// </summary>
		public RecurrenceDirective RemoveOperation(RecurrenceOperation operation)
		{
			_operations?.Remove(operation);
			return this;
		}

		[Bindable(true)]
		[IsSorted(false)]
		public IOrdered<RecurrenceOperation> Operations()
		{
			return _operations ?? OrderedHelper<RecurrenceOperation>.Empty;
		}

		public RecurrenceDirective() : base(Names.RecurrenceDirective) { }

		public RecurrenceDirective(PropertyCollection properties) : base(properties) { }

		/// <summary>
		/// The operations and the definitions are rebuilt only when their keys are present.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var operations = Properties.Properties(Names.RecurrenceOperations);
			if (operations != null)
			{
				_operations = new RecurrenceOperationCollection(operations);
			}

			var defintions = Properties.Properties(Names.RecurrenceDefinition);
			if (defintions != null)
			{
				_definitions = new RecurrenceDefinition(defintions);
			}
		}

		/// <summary>
		/// Lets a builder make sure the Operations collection exists even when no operation was
		/// added.
		/// </summary>
		public void Prepare()
		{
			createOperations();
		}

		public static class Names
		{
			public const string RecurrenceDirective = "Recurrence";
			public const string RecurrenceOperations = "Operations";
			public const string RecurrenceDefinition = "Definitions";
		}

	}
}
