/*
 * Describes a message definition. Scalar settings such as subject, body, sender actor and
 * header/footer flags are stored as keys in the inherited property collection. Actions,
 * attachments, conditions and variables are held as typed wrappers over nested property
 * collections. Each setter writes through to the property collection and returns the same
 * instance, so calls chain. onPropertiesSet rebuilds the wrappers from loaded nested entries, and
 * IBuild.Prepare makes sure an actions collection exists before building.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.hub.definition
{
	public class Message : Propertied, IBuild
	{
		/// <summary>
		/// Property keys for this class; `new` hides an inherited Names. BccParticipantStrings
		/// stores under the key "BccParticipants", so the constant name and the stored key differ.
		/// </summary>
		private new static class Names
		{
			public const string Message           = "Message";
			public const string Name              = "Name";
			public const string Subject           = "Subject";
			public const string Body              = "Body";
			public const string Actions           = "Actions";
			public const string Condition         = "Condition";
			public const string Variables         = "Variables";
			public const string SuppressDefaultHeader = "SuppressDefaultHeader";
			public const string SuppressDefaultFooter = "SuppressDefaultFooter";
			public const string Attach            = "Attach";
			public const string BindingSource     = "BindingSource";
            public const string BccParticipantStrings = "BccParticipants";
            public const string BccParticipantPack = "BccParticipantPack";
			public const string CopyToCommunications = "CopyToCommunications";
			public const string FromActor = "FromActor";
			public const string RedactedBody = "RedactedBody";
		}

		public string Name()
		{
			return this.Properties.String(Names.Name);
		}

		public Message Name(string name)
		{
			this.Properties.String(Names.Name, name);
			return this;
		}

		public string Subject()
		{
			return this.Properties.String(Names.Subject);
		}

		public Message Subject(string subject)
		{
			this.Properties.String(Names.Subject, subject);
			return this;
		}

		public string Body()
		{
			return this.Properties.String(Names.Body);
		}

		public Message Body(string body)
		{
			this.Properties.String(Names.Body, body);
			return this;
		}

		public string BindingSource()
		{
			return this.Properties.String(Names.BindingSource);
		}

		public Message BindingSource(string bindingSource)
		{
			this.Properties.String(Names.BindingSource, bindingSource);
			return this;
		}
		/// <summary>
		/// Reads with BoolOrDefault and no explicit default, unlike CopyToCommunications, which
		/// passes false.
		/// </summary>
		public bool? SuppressDefaultHeader()
		{
			return this.Properties.BoolOrDefault(Names.SuppressDefaultHeader);
		}

		public Message SuppressDefaultHeader(bool? suppressDefaultHeader)
		{
			this.Properties.Bool(Names.SuppressDefaultHeader, suppressDefaultHeader);
			return this;
		}

		public bool? SuppressDefaultFooter()
		{
			return this.Properties.BoolOrDefault(Names.SuppressDefaultFooter);
		}

		public Message SuppressDefaultFooter(bool? suppressDefaultFooter)
		{
			this.Properties.Bool(Names.SuppressDefaultFooter, suppressDefaultFooter);
			return this;
		}

		/// <summary>
		/// Passes false as the fallback for a missing entry. The setter takes a non-nullable bool,
		/// so a value cannot be cleared back to null through it.
		/// </summary>
		public bool? CopyToCommunications()
		{
			return this.Properties.BoolOrDefault(Names.CopyToCommunications, false);
		}

		public Message CopyToCommunications(bool copyToCommunications)
		{
			this.Properties.Bool(Names.CopyToCommunications, copyToCommunications);
			return this;
		}


		public string FromActor()
		{
			return this.Properties.String(Names.FromActor);
		}

		public Message FromActor(string fromActor)
		{
			this.Properties.String(Names.FromActor, fromActor);
			return this;
		}

		public string RedactedBody()
		{
			return this.Properties.String(Names.RedactedBody);
		}

		public Message RedactedBody(string redactedBody)
		{
			this.Properties.String(Names.RedactedBody, redactedBody);
			return this;
		}

		/// <summary>
		/// Stays null until an action is added, Prepare runs, or loaded properties hold an Actions
		/// entry. Actions() substitutes the shared empty ordered list while it is null.
		/// </summary>
		private MessageActionCollection _actions;

		public IOrdered<MessageAction> Actions()
		{
			return _actions ?? OrderedHelper<MessageAction>.Empty;
		}

        /// <summary>
        /// BCC participants are stored under two keys, one for string forms and one for a pack. A
        /// null result from EntityDatas becomes an empty sequence here, so callers never see null.
        /// </summary>
        public IEnumerable<EntityData> BccParticipants()
        {
            return
                this.Properties.EntityDatas(Names.BccParticipantStrings, Names.BccParticipantPack)
                    ?? Enumerable.Empty<EntityData>();
        }

        /// <summary>
        /// ToArray materializes the sequence before storing, so a lazy source is enumerated exactly
        /// once. A null argument makes ToArray throw.
        /// </summary>
        public Message BccParticipants(IEnumerable<EntityData> defaultEntityDatas)
        {
            this.Properties.EntityDatas(Names.BccParticipantStrings, Names.BccParticipantPack, defaultEntityDatas.ToArray());
            return this;
        }

        /// <summary>
        /// Creates the actions collection on first use so the nested Actions entry exists before
        /// the add.
        /// </summary>
        public Message Action(MessageAction action)
		{
			createActions();
			_actions.Add(action);
			return this;
		}



        /// <summary>
        /// Builds the nested Actions property collection only when none exists yet. Later calls
        /// keep the existing wrapper and its items.
        /// </summary>
        private void createActions()
		{
			if (_actions == null)
				_actions = new MessageActionCollection(Properties.New(Names.Actions));
		}

		/// <summary>
		/// Filled only from a loaded Condition entry in onPropertiesSet; no method here writes it.
		/// </summary>
		private ConditionCollection _conditions;

		/// <summary>
		/// Returns just the first condition, or null when no Condition entry was loaded.
		/// </summary>
		public Condition Condition()
		{
			var conditions = _conditions;
			return conditions == null ? null : conditions.FirstOrDefault();
		}
		private VariablesDirective _variables;

		public VariablesDirective Variables()
		{
			return _variables;
		}

		/// <summary>
		/// Keeps the field and the stored Variables entry in step. Passing null clears both.
		/// </summary>
		public Message Variables(VariablesDirective variables)
		{
			_variables = variables;
			this.Properties.Properties(Names.Variables, variables == null ? null : variables.Properties);
			return this;
		}

		private MessageAttach _attach;

		public MessageAttach Attach()
		{
			return _attach;
		}

		/// <summary>
		/// Same pairing as Variables: the wrapper field and the nested Attach entry are set
		/// together, and null clears both.
		/// </summary>
		public Message Attach(MessageAttach attach)
		{
			_attach = attach;
			this.Properties.Properties(Names.Attach, attach == null ? null : attach.Properties);
			return this;
		}


		

		/// <summary>
		/// Re-creates each cached wrapper from its nested entry after properties are assigned. A
		/// missing entry leaves that field as it was, so a wrapper set earlier survives a reload
		/// that lacks the key.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var actions = Properties.Properties(Names.Actions);
			if (actions != null)
				_actions = new MessageActionCollection(actions);

			var attach = Properties.Properties(Names.Attach);
			if (attach != null)
				_attach = new MessageAttach(attach);


			var condition = Properties.Properties(Names.Condition);
			if (condition != null)
				_conditions = new ConditionCollection(condition);

			var variables = Properties.Properties(Names.Variables);
			if (variables != null)
				_variables = new VariablesDirective(variables);
		}

		/// <summary>
		/// Ensures the actions collection exists even when no action was ever added.
		/// </summary>
		void IBuild.Prepare()
		{
			createActions();
		}

		public Message() : base(Names.Message)
		{
		}

		/// <summary>
		/// Wraps an existing property collection, as MessageCollection does for each stored
		/// message.
		/// </summary>
		public Message(PropertyCollection propertyCollection) : base(propertyCollection)
		{
		}
	}
}
