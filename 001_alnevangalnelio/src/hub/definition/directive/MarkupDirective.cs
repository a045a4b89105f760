/*
 * Describes a markup directive made of an ordered list of markup operations, kept in the
 * "Operations" child collection, plus an items path. The operations list is created on the first
 * add or by Prepare, and onPropertiesSet rebuilds it when properties are loaded.
 */
using System;
using System.ComponentModel;

using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.directive.markup;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;


namespace alnevan.galnelio.hub.definition.directive
{
	[Bindable(true)]
	public class MarkupDirective: Directive<MarkupDirective>, IBuild
	{
		private MarkupOperationCollection _operations;

		private void createOperations()
		{
			if (_operations == null)
			{
				_operations = new MarkupOperationCollection(Properties.New(Names.Operations));
			}
		}

		[Bindable(true)]
		public IOrdered<MarkupOperation> Operations()
		{
			return _operations ?? OrderedHelper<MarkupOperation>.Empty ;
		}

		public MarkupDirective Operation(MarkupOperation value)
		{
			createOperations();
			_operations.Add(value);
			return this;
		}

		public MarkupDirective(): base(Names.Markup)
		{
		}

		public MarkupDirective(PropertyCollection properties): base(properties)
		{
		}

		#region "Items Path"
		/// <summary>
		/// The items path is stored under the key "ReferencePath", not "ItemsPath", so stored data
		/// has to use that key.
		/// </summary>
		[Bindable(true)][PathEditor]
		public string ItemsPath()
		{
			return Properties.String(Names.ReferencePath);
		}

		public MarkupDirective ItemsPath(string value)
		{
			Properties.String(Names.ReferencePath, value);
			return this;
		}

		#endregion
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
			var operations = Properties.Properties(Names.Operations);
			if (operations != null)
			{
				_operations = new MarkupOperationCollection(operations);
			}
		}

		/// <summary>
		/// Makes sure the operations list and its child collection exist even when no operation was
		/// added.
		/// </summary>
		void IBuild.Prepare()
		{
			createOperations();
		}

		public static class Names
		{
			public const string Markup = "Markup";

			public const string ReferencePath = "ReferencePath";

			public const string Operations = "Operations";
		}
	}
}
