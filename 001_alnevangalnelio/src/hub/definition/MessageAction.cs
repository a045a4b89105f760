/*
 * Defines one action offered on a message. Label, name, description, result text and a
 * navigate-link flag are stored as property keys. Ordered directive and condition lists are kept
 * as wrappers over nested property collections. Directive creates the directive list lazily,
 * IBuild.Prepare creates both lists, and onPropertiesSet rebuilds them from loaded properties.
 * Bindable marks the class and its getters for data binding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using Directive = alnevan.galnelio.hub.definition.directive.Directive;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
	public class MessageAction : Propertied, IBuild
	{
		private new static class Names
		{
			public const string MessageAction    = "MessageAction";
			public const string Description = "Description";
			public const string Name        = "Name";
			public const string Label       = "Label";
			public const string Directives  = "Directives";
			public const string ResultMessage = "ResultMessage";
			public const string NavigateLink = "NavigateLink";
			public const string Conditions = "Conditions";
		}

		[Bindable(true)]
		[LabelEditor]
		public string Description()
		{
			return this.Properties.String(Names.Description);
		}

		public MessageAction Description(string description)
		{
			this.Properties.String(Names.Description, description);
			return this;
		}

		[Bindable(true)]
		public string Name()
		{
			return this.Properties.String(Names.Name);
		}

		public MessageAction Name(string name)
		{
			this.Properties.String(Names.Name, name);
			return this;
		}

		[Bindable(true)]
		[LabelEditor]
		public string Label()
		{
			return this.Properties.String(Names.Label);
		}

		public MessageAction Label(string label)
		{
			this.Properties.String(Names.Label, label);
			return this;
		}

		[Bindable(true)]
		[LabelEditor]
		public string ResultMessage()
		{
			return this.Properties.String(Names.ResultMessage);
		}

		public MessageAction ResultMessage(string resultMessage)
		{
			this.Properties.String(Names.ResultMessage, resultMessage);
			return this;
		}

		/// <summary>
		/// BoolOrDefault with false as the fallback always yields a value, so .Value unwraps it and
		/// a missing entry reads as false.
		/// </summary>
		[Bindable(true)]
		public bool NavigateLink()
		{
			return this.Properties.BoolOrDefault(Names.NavigateLink, false).Value;
		}

		public MessageAction NavigateLink(bool navigateLink)
		{
			this.Properties.Bool(Names.NavigateLink, navigateLink);
			return this;
		}


		/// <summary>
		/// Both lists stay null until first needed; the getters hand out the shared empty ordered
		/// list meanwhile.
		/// </summary>
		private DirectiveCollection _directives;
		private ConditionCollection _conditions;

		/// <summary>
		/// Creates the directive list on first use, then appends, so the nested Directives entry
		/// exists before the add.
		/// </summary>
		public MessageAction Directive(Directive directive)
		{
			createDirectives();
			_directives.Add(directive);
			return this;
		}

		private void createDirectives()
		{
			if (_directives == null)
				_directives = new DirectiveCollection(Properties.New(Names.Directives));
		}

		/// <summary>
		/// Conditions are created only here, and this is reached only from Prepare; no method in
		/// this class adds a condition.
		/// </summary>
		private void CreateConditions()
		{
			if(_conditions == null)
				_conditions = new ConditionCollection(Properties.New(Names.Conditions));
		}

		public MessageAction RemoveDirective(Directive directive)
		{
			_directives.Remove(directive);
			return this;
		}

		[Bindable(true)]
		[IsSorted(false)]
		public IOrdered<Directive> Directives()
		{
			return _directives ?? OrderedHelper<Directive>.Empty;
		}

		[Bindable(true)]
		[IsSorted(false)]
		public IOrdered<Condition> Conditions()
		{
			return _conditions ?? OrderedHelper<Condition>.Empty;
		}

		public MessageAction() : base(Names.MessageAction)
		{
		}

		public MessageAction(PropertyCollection propertyCollection) : base(propertyCollection)
		{
		}

		/// <summary>
		/// Rebuilds the directive and condition wrappers from nested entries after properties are
		/// assigned. Absent entries leave the fields unchanged.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var directives = Properties.Properties(Names.Directives);
			if (directives != null)
				_directives = new DirectiveCollection(directives);

			var conditions = Properties.Properties(Names.Conditions);
			if(conditions != null)
				_conditions = new ConditionCollection(conditions);
		}

		/// <summary>
		/// Creates both lists so that each exists even when empty.
		/// </summary>
		void IBuild.Prepare()
		{
			createDirectives();
			CreateConditions();
		}
	}
}
