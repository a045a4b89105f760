/*
 * Describes an email variant of a message: a subject and body stored as property keys, plus an
 * ordered list of message actions. The action list wraps a nested Actions property collection. It
 * is created lazily by Action or IBuild.Prepare and rebuilt from loaded properties in
 * onPropertiesSet.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition
{
    [System.ComponentModel.Bindable(true)]
    public class MessageEmail : Propertied, IBuild
    {
        private new static class Names
        {
            public const string MessageEmail = "MessageEmail";
            public const string Subject = "Subject";
            public const string Body = "Body";
            public const string Actions = "Actions";
        }

        [System.ComponentModel.Bindable(true)]
        [LabelEditor]
        public string Subject()
        {
            return this.Properties.String(Names.Subject);
        }

        public MessageEmail Subject(string subject)
        {
            this.Properties.String(Names.Subject, subject);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        [LabelEditor]
        public string Body()
        {
            return this.Properties.String(Names.Body);
        }

        public MessageEmail Body(string body)
        {
            this.Properties.String(Names.Body, body);
            return this;
        }

        /// <summary>
        /// Null until an action is added, Prepare runs, or an Actions entry is loaded; Actions()
        /// returns the shared empty ordered list meanwhile.
        /// </summary>
        private MessageActionCollection _actions;

        [System.ComponentModel.Bindable(true)]
        public IOrdered<MessageAction> Actions()
        {
            return _actions ?? OrderedHelper<MessageAction>.Empty;
        }

        /// <summary>
        /// Creates the action list on first use, then appends, so the nested entry exists before
        /// the add.
        /// </summary>
        public MessageEmail Action(MessageAction action)
        {
            createActions();
            _actions.Add(action);
            return this;
        }



        private void createActions()
        {
            if (_actions == null)
                _actions = new MessageActionCollection(Properties.New(Names.Actions));
        }

        public MessageEmail RemoveAction(MessageAction action)
        {
            _actions.Remove(action);
            return this;
        }

        public MessageEmail() : base(Names.MessageEmail)
        {
        }

        public MessageEmail(PropertyCollection propertyCollection) : base(propertyCollection)
        {
        }

        /// <summary>
        /// Rebuilds the action wrapper from a loaded Actions entry; without one, the field is
        /// unchanged.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var actions = Properties.Properties(Names.Actions);
            if (actions != null)
                _actions = new MessageActionCollection(actions);

        }

        /// <summary>
        /// Ensures the action list exists even when empty.
        /// </summary>
        void IBuild.Prepare()
        {
            createActions();
        }

    }
}
