/*
 * Holds the persist and send behaviors configured for a hub item as two property-backed
 * collections, stored under the "Persist" and "Send" sections. Each collection is created lazily
 * on the first add, or rebuilt in onPropertiesSet from loaded sections. Its factory turns each
 * stored child's property name into the matching concrete behavior class. Readers get an empty
 * ordered view until a collection exists, and IBuild.Prepare forces both collections into
 * existence.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.behavior
{
    public class Behaviors : Propertied, IBuild
    {
        protected static class Names
        {
            public const string Persist = "Persist";
            public const string Send = "Send";
        }

        /// <summary>
        /// Both fields stay null until something is added, Prepare runs or a loaded collection
        /// carries the section. The accessors hide this by returning an empty view.
        /// </summary>
        private PropertiedCollection<PersistBehavior> _persistBehaviors = null;
        private PropertiedCollection<SendBehavior> _sendBehaviors = null;

        public Behaviors(string name) : base(name) { }
        public Behaviors(PropertyCollection properties) : base(properties) { }

        public IOrdered<PersistBehavior> PersistBehaviors() => _persistBehaviors ?? OrderedHelper<PersistBehavior>.Empty;
        public Behaviors AddPersistBehavior(PersistBehavior behavior)
        {
            // Must run first, because the collection and its "Persist" section are only created
            // here on demand.
            createPersistBehaviors();
            _persistBehaviors.Add(behavior);
            return this;
        }
        private void createPersistBehaviors()
        {
            if (_persistBehaviors == null)
            {
                // The factory is passed so that items read back from the section become their
                // concrete behavior types.
                _persistBehaviors = new PropertiedCollection<PersistBehavior>(Properties.New(Names.Persist), createPersistBehavior);
            }
        }
        public Behaviors RemovePersistBehavior(PersistBehavior behavior)
        {
            // Does nothing when no persist collection was ever created.
            _persistBehaviors?.Remove(behavior);
            return this;
        }
        /// <summary>
        /// Dispatches on the stored property name, which each behavior's default constructor sets
        /// from its own name constant; for example, a section named "Markup" yields a
        /// MarkupBehavior. Names that are not recognised yield null.
        /// </summary>
        protected PersistBehavior createPersistBehavior(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case MarkupBehavior.Names.Markup:
                    return new MarkupBehavior(properties);
                case FileDocumentSourcedBehavior.Names.FileDocumentSourced:
                    return new FileDocumentSourcedBehavior(properties);
                case FileDocumentSourceBehavior.Names.FileDocumentSource:
                    return new FileDocumentSourceBehavior(properties);
                case FileDocumentSourcedParentBehavior.Names.FileDocumentSourcedParent:
                    return new FileDocumentSourcedParentBehavior(properties);
                case ScheduledItemBehavior.Names.ScheduledItem:
                    return new ScheduledItemBehavior(properties);
                case SetIsCountedDisabledBehavior.Names.SetIsCountedDisabled:
                    return new SetIsCountedDisabledBehavior(properties);
                case TrackChildLineageBehavior.Names.TrackChildLineage:
                    return new TrackChildLineageBehavior(properties);
                case QRCodeBehavior.QRCodeName:
                    return new QRCodeBehavior(properties);
                default:
                    return null;
            }
        }

        public IOrdered<SendBehavior> SendBehaviors() => _sendBehaviors ?? OrderedHelper<SendBehavior>.Empty;
        /// <summary>
        /// This overload takes a SendBehavior, so the argument type selects it and the item goes
        /// into the send collection.
        /// </summary>
        public Behaviors AddPersistBehavior(SendBehavior behavior)
        {
            createSendBehaviors();
            _sendBehaviors.Add(behavior);
            return this;
        }
        private void createSendBehaviors()
        {
            if (_sendBehaviors == null)
            {
                _sendBehaviors = new PropertiedCollection<SendBehavior>(Properties.New(Names.Send), createSendBehavior);
            }
        }
        /// <summary>
        /// Shares its name with the persist remover; the SendBehavior parameter routes the call to
        /// the send collection.
        /// </summary>
        public Behaviors RemovePersistBehavior(SendBehavior behavior)
        {
            _sendBehaviors?.Remove(behavior);
            return this;
        }
        /// <summary>
        /// Only the IncludeOnSend and SendPath names are recognised; any other name yields null.
        /// </summary>
        protected SendBehavior createSendBehavior(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case IncludeOnSendBehavior.Names.IncludeOnSend:
                    return new IncludeOnSendBehavior(properties);
                case SendPathBehavior.Names.SendPath:
                    return new SendPathBehavior(properties);
                default:
                    return null;
            }
        }

        protected override void onPropertiesSet()
        {
            // A collection is replaced only when its section is present in the loaded properties;
            // a missing section leaves the current field untouched.
            var persistProperties = Properties.Properties(Names.Persist);
            if (persistProperties != null)
            {
                _persistBehaviors = new PropertiedCollection<PersistBehavior>(persistProperties, createPersistBehavior);
            }
            var sendProperties = Properties.Properties(Names.Send);
            if (sendProperties != null)
            {
                _sendBehaviors = new PropertiedCollection<SendBehavior>(sendProperties, createSendBehavior);
            }
        }

        #region IBuild

        /// <summary>
        /// Creating both collections here gives each one its nested section even when no behavior
        /// was ever added.
        /// </summary>
        void IBuild.Prepare()
        {
            createPersistBehaviors();
            createSendBehaviors();
        }

        #endregion
    }
}
