/*
 * Defines a message directive: subject and body with their redacted and web page variants, actor
 * lists, send flags, and nested actions, attachment, email, variables and a suppression condition.
 * Scalar values live under Names keys in Properties. Nested objects keep a field in step with a
 * child collection under their key, and onPropertiesSet rebuilds those fields when properties are
 * loaded. Prepare creates only the actions list. Setters return the directive for chaining.
 */
using System;
using System.ComponentModel;
using System.Linq;

using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
	[Bindable(true)]
	public class MessageDirective: Directive<MessageDirective>, IBuild
	{
		/// <summary>
		/// These are the key strings each message setting is stored under; renaming one changes
		/// which stored key is read.
		/// </summary>
		private static class Names
		{
			public const string Message = "Message";

			public const string Name = "Name";

			public const string Subject = "Subject";

			public const string Body = "Body";

			public const string FromActor = "FromActor";

			public const string To = "To";

			public const string Actors = "Actors";

			public const string CCActors = "CCActors";

			public const string ExcludeActors = "ExcludeActors";

			public const string Actions = "Actions";

			public const string CopyToCommunications = "CopyToCommunications";

			public const string TokenizeVariables = "TokenizeVariables";

			public const string MessageLinkFrom = "MessageLinkFrom";

			public const string Variables = "Variables";

			public const string SuppressDefaultHeader = "SuppressDefaultHeader";

			public const string SuppressDefaultFooter = "SuppressDefaultFooter";
            public const string SuppressWhen = "SuppressWhen";

			public const string Attach = "Attach";

			public const string Email = "Email";

			public const string WebPageBody = "WebPageBody";

			public const string RedactedBody = "RedactedBody";

			public const string RedactedSubject = "RedactedSubject";
		}

		#region "Name"
		[Bindable(true)]
		public string Name()
		{
			return Properties.String(Names.Name);
		}

		public MessageDirective Name(string name)
		{
			Properties.String(Names.Name, name);
			return this;
		}
		#endregion

		#region "Subject"
		[Bindable(true)][LabelEditor]
		public string Subject()
		{
			return Properties.String(Names.Subject);
		}

		public MessageDirective Subject(string subject)
		{
			Properties.String(Names.Subject, subject);
			return this;
		}
		#endregion

		#region "Body"

		[Bindable(true)][LabelEditor]
		public string Body()
		{
			return Properties.String(Names.Body);
		}

		public MessageDirective Body(string body)
		{
			Properties.String(Names.Body, body);
			return this;
		}
		#endregion

		#region "To"
		[Bindable(true)][ExpressionEditor]
		public string To()
        {
            return Properties.String(Names.To);
        }

        public MessageDirective To(string to)
        {
            Properties.String(Names.To, to);
            return this;
        }
        #endregion

		#region "Actors"

		/// <summary>
		/// Each actor list is stored as a single string, and this class does not parse it.
		/// </summary>
		[Bindable(true)][ActorsEditor(ActorsEditorAttribute.DefaultActor.Everyone)]
		public string Actors()
        {
            return Properties.String(Names.Actors);
        }

        public MessageDirective Actors(string actors)
        {
            Properties.String(Names.Actors, actors);
            return this;
        }

		[Bindable(true)][ActorsEditor(ActorsEditorAttribute.DefaultActor.None)]
		public string CCActors()
		{
			return Properties.String(Names.CCActors);
		}

		public MessageDirective CCActors(string ccactors)
		{
			Properties.String(Names.CCActors, ccactors);
			return this;
		}

		[Bindable(true)][ActorsEditor(ActorsEditorAttribute.DefaultActor.None)]
		public string FromActor()
		{
			return Properties.String(Names.FromActor);
		}

		public MessageDirective FromActor(string fromActor)
		{
			Properties.String(Names.FromActor, fromActor);
			return this;
		}

		[Bindable(true)][ActorsEditor(ActorsEditorAttribute.DefaultActor.None)]
		public string ExcludeActors()
		{
			return Properties.String(Names.ExcludeActors);
		}

		public MessageDirective ExcludeActors(string actors)
		{
			Properties.String(Names.ExcludeActors, actors);
			return this;
		}
		#endregion

		#region "Suppress Default"

		/// <summary>
		/// The header and footer flags return null while unset, so callers can tell unset apart
		/// from false.
		/// </summary>
		[Bindable(true)]
		public bool? SuppressDefaultHeader()
		{
			return 	Properties.BoolOrDefault(Names.SuppressDefaultHeader, null);
		}

		public MessageDirective SuppressDefaultHeader(bool? suppressDefaultHeader)
		{
			Properties.Bool(Names.SuppressDefaultHeader, suppressDefaultHeader);
			return this;
		}

		[Bindable(true)]
		public bool? SuppressDefaultFooter()
		{
			return Properties.BoolOrDefault(Names.SuppressDefaultFooter, null);

		}

		public MessageDirective SuppressDefaultFooter(bool? suppressDefaultFooter)
		{
			Properties.Bool(Names.SuppressDefaultFooter, suppressDefaultFooter);
			return this;
		}
		#endregion

		#region "Copy to communications"
		/// <summary>
		/// When the key is unset or holds null this reads as true, even though the setter accepts a
		/// nullable value.
		/// </summary>
		[Bindable(true)]
		public bool CopyToCommunications()
		{
			return Properties.BoolOrDefault(Names.CopyToCommunications, null) ?? true;
		}

		public MessageDirective CopyToCommunications(bool? copyToCommunications)
		{
			Properties.Bool(Names.CopyToCommunications, copyToCommunications);
			return this;
		}
		#endregion

		#region "TokenizeVariables"

		/// <summary>
		/// When the key is unset or holds null this reads as false.
		/// </summary>
		[Bindable(true)]
		public bool TokenizeVariables()
		{
			return Properties.BoolOrDefault(Names.TokenizeVariables, null) ?? false;
		}

		public MessageDirective TokenizeVariables(bool? tokenizeVariables)
		{
			Properties.Bool(Names.TokenizeVariables, tokenizeVariables);
			return this;
		}
		#endregion

		#region "MessageLinkFrom"

		/// <summary>
		/// When the key is unset this reads as EntityDataScope.Default.
		/// </summary>
		[Bindable(true)]
		public EntityDataScope MessageLinkFrom()
		{
			return Properties.EnumOrDefault(Names.MessageLinkFrom, EntityDataScope.Default);
		}

		public MessageDirective MessageLinkFrom(EntityDataScope messageLinkFrom)
		{
			Properties.Enum(Names.MessageLinkFrom, messageLinkFrom);
			return this;
		}
		#endregion
		/// <summary>
		/// This is the ordered list wrapping the "Actions" child collection. It stays null until
		/// the first Action call, Prepare, or onPropertiesSet.
		/// </summary>
		private MessageActionCollection _actions;

		[Bindable(true)]
		public IOrdered<MessageAction> Actions()
		{
			// Returns the shared Empty instance while no list exists, so readers never receive
			// null.
			return _actions ?? OrderedHelper<MessageAction>.Empty;
		}

		public MessageDirective Action(MessageAction action)
		{
			createActions();
			_actions.Add(action);
			return this;
		}

		/// <summary>
		/// Only the first condition counts, and the result is null when the collection is absent or
		/// empty.
		/// </summary>
		[Bindable(true)]
		public alnevan.galnelio.hub.condition.Condition SuppressWhen()
		{
			var conditions = _suppressWhen;
			return conditions?.FirstOrDefault();
		}
        private ConditionCollection _suppressWhen;
        /// <summary>
        /// Setting replaces any earlier condition: for example, SuppressWhen(A) followed by
        /// SuppressWhen(B) leaves only B. The collection is created even when null is passed, so
        /// SuppressWhen(null) on a fresh directive leaves an empty "SuppressWhen" collection and
        /// the getter returns null.
        /// </summary>
        public MessageDirective SuppressWhen(alnevan.galnelio.hub.condition.Condition suppressWhen)
		{
            if (_suppressWhen == null)
            {
                _suppressWhen = new ConditionCollection(Properties.New(Names.SuppressWhen));
            }
            else
            {
                if (_suppressWhen.Any())
                {
                    _suppressWhen.Clear();
                }
            }

            if (suppressWhen != null)
            {
                _suppressWhen.Add(suppressWhen);
            }

            return this;
		}


		#region "WebPageBody"
		[Bindable(true)]
		public string WebPageBody()
		{
			return Properties.String(Names.WebPageBody);
		}

		public MessageDirective WebPageBody(string webPageBody)
		{
			Properties.String(Names.WebPageBody, webPageBody);
			return this;
		}

		#endregion

		#region "RedactedBody"
		[Bindable(true)]
		public string RedactedBody()
		{
			return Properties.String(Names.RedactedBody);
		}

		public MessageDirective RedactedBody(string redactedBody)
		{
			Properties.String(Names.RedactedBody, redactedBody);
			return this;
		}
		#endregion

		#region "RedactedSubject"
		[Bindable(true)]
		public string RedactedSubject()
		{
			return Properties.String(Names.RedactedSubject);
		}

		public MessageDirective RedactedSubject(string redactedSubject)
		{
			Properties.String(Names.RedactedSubject, redactedSubject);
			return this;
		}
		#endregion

		private void createActions()
		{
			if (_actions == null)
			{
				_actions = new MessageActionCollection(Properties.New(Names.Actions));
			}
		}

		/// <summary>
		/// Removal works on a list that already exists from an Action call, Prepare, or
		/// onPropertiesSet; this method does not create the list.
		/// </summary>
		public MessageDirective RemoveAction(MessageAction action)
		{
			_actions.Remove(action);
			return this;
		}

		private MessageAttach _attach;

		[Bindable(true)]
		public MessageAttach Attach()
		{
			return _attach;
		}

		/// <summary>
		/// The field and the child properties under "Attach" are set together. Email and Variables
		/// below follow the same pattern with their own keys.
		/// </summary>
		public MessageDirective Attach(MessageAttach attach)
		{
			_attach = attach;
			Properties.Properties(Names.Attach, attach?.Properties);
			return this;
		}

		private MessageEmail _email;

		[Bindable(true)]
		public MessageEmail Email()
		{
			return _email;
		}

		public MessageDirective Email(MessageEmail email)
		{
			_email = email;
			Properties.Properties(Names.Email, email?.Properties);
			return this;
		}

		private VariablesDirective _variables;

		[Bindable(true)]
		public VariablesDirective Variables()
		{
			return _variables;
		}

		public MessageDirective Variables(VariablesDirective variables)
		{
			_variables = variables;
			Properties.Properties(Names.Variables, variables?.Properties);
			return this;
		}

		#region "Always Send Message To Email"

		/// <summary>
		/// Stored under a literal key outside Names and not bindable. When the key is unset it
		/// reads as false.
		/// </summary>
		[Bindable(false)]
		public bool AlwaysSendMessageToEmail()
		{
			return Properties.BoolOrDefault("AlwaysSendMessageToEmail", false) ?? false;
		}

		public MessageDirective AlwaysSendMessageToEmail(bool alwaysSendMessageToEmail)
		{
			Properties.Bool("AlwaysSendMessageToEmail", alwaysSendMessageToEmail);
			return this;
		}
		#endregion

		/// <summary>
		/// The base class runs first. Then each child collection found in Properties rebuilds its
		/// typed field, and a missing key leaves that field null on a fresh object.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var actions = Properties.Properties(Names.Actions);
			if (actions != null)
			{
				_actions = new MessageActionCollection(actions);
			}

			var attach = Properties.Properties(Names.Attach);
			if (attach != null)
			{
				_attach = new MessageAttach(attach);
			}

			var email = Properties.Properties(Names.Email);
			if (email != null)
			{
				_email = new MessageEmail(email);
			}

			var variables = Properties.Properties(Names.Variables);
			if (variables != null)
			{
				_variables = new VariablesDirective(variables);
			}
            var suppressWhen = Properties.Properties(Names.SuppressWhen);
            if (suppressWhen != null)
            {
                _suppressWhen = new ConditionCollection(suppressWhen);
            }
        }

		/// <summary>
		/// Only the actions list is created here; the attachment, email, variables and suppression
		/// condition stay null until they are set or loaded.
		/// </summary>
		void IBuild.Prepare()
		{
			createActions();
		}

		public MessageDirective(): base(Names.Message)
		{
		}

		/// <summary>
		/// The string form lets subclasses such as MessageEventDirective pass their own directive
		/// name.
		/// </summary>
		public MessageDirective(string name): base(name)
		{
		}

		public MessageDirective(PropertyCollection properties): base(properties)
		{
		}
	}
}
