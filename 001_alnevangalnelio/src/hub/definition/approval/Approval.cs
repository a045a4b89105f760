/*
 * Defines one approval in a hub definition. Scalar settings are kept in the underlying property
 * collection, and nested parts are kept as child property collections mirrored by cached wrapper
 * objects. These nested parts are the views, documents, messages, completion outcomes, comment
 * settings, step, reminder and design. Every setter writes the child collection and the cached
 * field together. onPropertiesSet rebuilds the cached wrappers from stored children when an
 * approval is loaded. IBuild.Prepare forces the three lazy lists to exist, and
 * GetDirectiveContainers exposes the outcome and comment objects that carry directives.
 */
using alnevan.galnelio.approvals;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.design;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.approval
{
    [Bindable(true)]
    public class Approval : Propertied, IBuild, IDirectiveContainerEnumerable
    {
        /// <summary>
        /// Property keys shared with callers. DeclineTextAttributeName and
        /// DeclineCommentsBindingSourceName hold the same text, so the decline setting gets
        /// "DeclineDetails" as both its primary and secondary attribute name.
        /// </summary>
        public static class Names
        {
            //Common
            public const string Name = "Name";
            public const string Label = "Label";
            public const string Approval = "Approval";
            public const string ApprovalType = "Type";

            //Property values
            public const string Views = "Views";
            public const string Approved = "Approved";
            public const string Returned = "Returned";
            public const string Recalled = "Recalled";
            public const string Disabled = "Disabled";
            public const string Documents = "Documents";
            public const string Actors = "Actors";
            public const string Subject = "Subject";
            public const string Body = "Body";
            public const string Messages = "Messages";
            public const string AmountPath = "AmountPath";
            public const string UseAmounts = "UseAmounts";
            public const string UseApprovalDocument = "UseApprovalDocument";
            public const string RegenerateApprovalDocument = "RegenerateApprovalDocument";
            public const string Comments = "Comments";
            public const string References = "References";
            public const string Step = "Step";
            public const string CurrentUserPath = "CurrentUserPath";
            public const string CurrentUserStringPath = "CurrentUserStringPath";
            public const string ApprovalResultsPath = "ApprovalResultsPath";
            public const string CommentTextAttributeName = "ApprovalCommentText";
            public const string CommentsThreadAttributeName = "ApprovalComments";
            public const string OutwardReferencesAttributeName = "OutwardReferences";
            public const string DeclineTextAttributeName = "DeclineDetails";
            public const string DeclineCommentsBindingSourceName = "DeclineDetails";
        }

        [Bindable(true)]
        [LabelEditor]
        public string Subject() => Properties.String(Names.Subject);

        public Approval Subject(string subject)
        {
            Properties.String(Names.Subject, subject);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string Body() => Properties.String(Names.Body);

        public Approval Body(string body)
        {
            Properties.String(Names.Body, body);
            return this;
        }

        [Bindable(true)]
        public string Name() => Properties.String(Names.Name);

        public Approval Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string Label() => Properties.String(Names.Label);

        public Approval Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        /// <summary>
        /// Falls back to ApprovalType.PIN when no type has been stored.
        /// </summary>
        [Bindable(true)]
        public ApprovalType ApprovalType() => Properties.EnumOrDefault(Names.ApprovalType, alnevan.galnelio.approvals.ApprovalType.PIN);

        public Approval ApprovalType(ApprovalType approvalType)
        {
            Properties.Enum(Names.ApprovalType, approvalType);
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string AmountPath() => Properties.String(Names.AmountPath);

        public Approval AmountPath(string amountPath)
        {
            Properties.String(Names.AmountPath, amountPath);
            return this;
        }

        /// <summary>
        /// An unset value reads as false; the nullable result of BoolOrDefault is unwrapped with
        /// .Value.
        /// </summary>
        [Bindable(true)]
        public bool UseAmounts() => Properties.BoolOrDefault(Names.UseAmounts, false).Value;

        public Approval UseAmounts(bool useAmounts)
        {
            Properties.Bool(Names.UseAmounts, useAmounts);
            return this;
        }

        /// <summary>
        /// Unlike the other flags, this one reads as true when nothing has been stored.
        /// </summary>
        [Bindable(true)]
        public bool UseApprovalDocument() => Properties.BoolOrDefault(Names.UseApprovalDocument, true).Value;

        public Approval UseApprovalDocument(bool useCompositeDocument)
        {
            Properties.Bool(Names.UseApprovalDocument, useCompositeDocument);
            return this;
        }

        /// <summary>
        /// Returns the nullable result as is instead of unwrapping it, and the matching setter
        /// accepts a nullable value.
        /// </summary>
        [Bindable(true)]
        public bool? RegenerateApprovalDocument() => Properties.BoolOrDefault(Names.RegenerateApprovalDocument, false);

        public Approval RegenerateApprovalDocument(bool? regenerateApprovalDocument)
        {
            Properties.Bool(Names.RegenerateApprovalDocument, regenerateApprovalDocument);
            return this;
        }

        /// <summary>
        /// Created lazily on the first Message call. Until then, Messages hands out a shared empty
        /// ordered list rather than null, so callers can enumerate it without a null check.
        /// </summary>
        private MessageCollection _messages;
        public IOrdered<Message> Messages() => _messages ?? OrderedHelper<Message>.Empty;

        public Approval Message(Message message)
        {
            createMessages();
            _messages.Add(message);
            return this;
        }

        /// <summary>
        /// Makes the "Messages" child collection only once. A second call keeps the existing list,
        /// so earlier messages are not lost.
        /// </summary>
        private void createMessages()
        {
            if (_messages == null)
            {
                _messages = new MessageCollection(Properties.New(Names.Messages));
            }
        }

        /// <summary>
        /// Follows the same lazy pattern as the messages list, backed by the "Views" child
        /// collection.
        /// </summary>
        private StepViewCollection _views;
        public Approval AddView(StepView view)
        {
            createViews();
            _views.Add(view);
            return this;
        }

        private void createViews()
        {
            if (_views == null)
            {
                _views = new StepViewCollection(Properties.New(Names.Views));
            }
        }

        /// <summary>
        /// Does nothing when no view has ever been added, because the list then does not exist yet.
        /// </summary>
        public Approval RemoveView(StepView view)
        {
            if (_views != null)
            {
                _views.Remove(view);
            }
            return this;
        }

        public IOrdered<StepView> Views() => _views ?? OrderedHelper<StepView>.Empty;

        /// <summary>
        /// Created on first use through ApprovalDocumentCollection, so each stored entry is turned
        /// back into a document subclass by its property name.
        /// </summary>
        private ApprovalDocumentCollection _documents;
        public Approval AddDocument(ApprovalDocument document)
        {
            createDocuments();
            _documents.Add(document);
            return this;
        }

        private void createDocuments()
        {
            if (_documents == null)
            {
                _documents = new ApprovalDocumentCollection(Properties.New(Names.Documents));
            }
        }

        /// <summary>
        /// Does nothing when no document list exists yet.
        /// </summary>
        public Approval RemoveDocument(ApprovalDocument document)
        {
            if (_documents != null)
            {
                _documents.Remove(document);
            }
            return this;
        }

        [Bindable(true)]
        public IOrdered<ApprovalDocument> Documents() => _documents ?? OrderedHelper<ApprovalDocument>.Empty;

        /// <summary>
        /// The comment and reference settings below store their properties under a child name and
        /// cache the wrapper. Passing null passes a null child collection through and clears the
        /// cached field.
        /// </summary>
        private ApprovalSetting _comments;
        public ApprovalSetting Comments() => _comments;

        /// <summary>
        /// A setting assigned here keeps whatever attribute names it was built with. Reloading
        /// through onPropertiesSet rebuilds it with CommentTextAttributeName and
        /// CommentsThreadAttributeName.
        /// </summary>
        public Approval Comments(ApprovalSetting comments)
        {
            Properties.Properties(Names.Comments, comments?.Properties);
            _comments = comments;
            return this;
        }

        private ApprovalSetting _declineComments;
        public ApprovalSetting DeclineComments() => _declineComments;

        /// <summary>
        /// Stored under the literal key "DeclineComments", which has no entry in Names.
        /// onPropertiesSet reads the same key back.
        /// </summary>
        public Approval DeclineComments(ApprovalSetting declineComments)
        {
            Properties.Properties("DeclineComments", declineComments?.Properties);
            _declineComments = declineComments;
            return this;
        }

        private ApprovalSetting _revertComments;
        public ApprovalSetting RevertComments() => _revertComments;

        public Approval RevertComments(ApprovalSetting revertComments)
        {
            Properties.Properties("RevertComments", revertComments?.Properties);
            _revertComments = revertComments;
            return this;
        }

        private ApprovalSetting _references;
        public ApprovalSetting References() => _references;

        public Approval References(ApprovalSetting references)
        {
            Properties.Properties(Names.References, references?.Properties);
            _references = references;
            return this;
        }

        /// <summary>
        /// The four outcome objects (approved, returned, recalled, disabled) follow the same
        /// store-and-cache pattern. Each is rebuilt as an ApprovalCompleted on load.
        /// </summary>
        private ApprovalCompleted _approved;
        [Bindable(true)]
        public ApprovalCompleted Approved() => _approved;

        public Approval Approved(ApprovalCompleted approved)
        {
            Properties.Properties(Names.Approved, approved?.Properties);
            _approved = approved;
            return this;
        }

        private ApprovalCompleted _returned;
        [Bindable(true)]
        public ApprovalCompleted Returned() => _returned;

        public Approval Returned(ApprovalCompleted returned)
        {
            Properties.Properties(Names.Returned, returned?.Properties);
            _returned = returned;
            return this;
        }

        private ApprovalCompleted _recalled;
        [Bindable(true)]
        public ApprovalCompleted Recalled() => _recalled;

        public Approval Recalled(ApprovalCompleted recalled)
        {
            Properties.Properties(Names.Recalled, recalled?.Properties);
            _recalled = recalled;
            return this;
        }

        private ApprovalCompleted _disabled;
        [Bindable(true)]
        public ApprovalCompleted Disabled() => _disabled;

        public Approval Disabled(ApprovalCompleted disabled)
        {
            Properties.Properties(Names.Disabled, disabled?.Properties);
            _disabled = disabled;
            return this;
        }

        /// <summary>
        /// The three actor strings are edited through ActorsEditor, which defaults to everyone. The
        /// recall pair uses literal keys instead of Names constants.
        /// </summary>
        [ActorsEditor(ActorsEditorAttribute.DefaultActor.Everyone)]
        [Bindable(true)]
        public string Actors() => Properties.String(Names.Actors);

        public Approval Actors(string actors)
        {
            Properties.String(Names.Actors, actors);
            return this;
        }

        [ActorsEditor(ActorsEditorAttribute.DefaultActor.Everyone)]
        [Bindable(true)]
        public string RecallActors() => Properties.String("RecallActors");

        public Approval RecallActors(string actors)
        {
            Properties.String("RecallActors", actors);
            return this;
        }

        [ActorsEditor(ActorsEditorAttribute.DefaultActor.Everyone)]
        [Bindable(true)]
        public string RecallDenyActors() => Properties.String("RecallDenyActors");

        public Approval RecallDenyActors(string actors)
        {
            Properties.String("RecallDenyActors", actors);
            return this;
        }

        /// <summary>
        /// Stored under Names.Step and rebuilt as a Step when properties are loaded.
        /// </summary>
        private Step _step;
        [Bindable(true)]
        public Step Step() => _step;

        public Approval Step(Step step)
        {
            Properties.Properties(Names.Step, step?.Properties);
            _step = step;
            return this;
        }

        private ReminderMessage _reminderMessage;
        [Bindable(true)]
        public ReminderMessage ReminderMessage() => _reminderMessage;

        public Approval ReminderMessage(ReminderMessage reminderMessage)
        {
            Properties.Properties("ReminderMessage", reminderMessage?.Properties);
            _reminderMessage = reminderMessage;
            return this;
        }

        /// <summary>
        /// The three path settings are plain strings edited with PathEditor.
        /// </summary>
        [PathEditor]
        [Bindable(true)]
        public string CurrentUserPath() => Properties.String(Names.CurrentUserPath);

        public Approval CurrentUserPath(string currentUserUpdatePath)
        {
            Properties.String(Names.CurrentUserPath, currentUserUpdatePath);
            return this;
        }

        [PathEditor]
        [Bindable(true)]
        public string CurrentUserStringPath() => Properties.String(Names.CurrentUserStringPath);

        public Approval CurrentUserStringPath(string currentUserStringPath)
        {
            Properties.String(Names.CurrentUserStringPath, currentUserStringPath);
            return this;
        }

        [PathEditor]
        [Bindable(true)]
        public string ApprovalResultsPath() => Properties.String(Names.ApprovalResultsPath);

        public Approval ApprovalResultsPath(string approvalResultsPath)
        {
            Properties.String(Names.ApprovalResultsPath, approvalResultsPath);
            return this;
        }

        private Design _design;
        [Bindable(true)]
        public Design Design() => _design;

        /// <summary>
        /// The field is assigned before the child collection here, unlike the other setters. The
        /// two steps do not depend on each other.
        /// </summary>
        public Approval Design(Design design)
        {
            _design = design;
            Properties.Properties("Design", design?.Properties);
            return this;
        }

        //One of the "Required" constructors
        public Approval() : base(Names.Approval)
        {
        }

        //One of the "Required" constructors
        public Approval(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Factory passed to ApprovalCollection so each stored entry becomes an Approval.
        /// </summary>
        internal static Approval Create(PropertyCollection properties) => new Approval(properties);

        /// <summary>
        /// Runs when a property collection is attached. Each nested part is rebuilt only if its
        /// child collection exists; a missing child leaves the field as it was, so the getters
        /// return null or an empty list.
        /// </summary>
        protected override void onPropertiesSet()
        {
            PropertyCollection views = Properties.Properties(Names.Views);
            if (views != null)
            {
                _views = new StepViewCollection(views);
            }

            PropertyCollection documents = Properties.Properties(Names.Documents);
            if (documents != null)
            {
                _documents = new ApprovalDocumentCollection(documents);
            }

            PropertyCollection approved = Properties.Properties(Names.Approved);
            if (approved != null)
            {
                _approved = new ApprovalCompleted(approved);
            }

            PropertyCollection returned = Properties.Properties(Names.Returned);
            if (returned != null)
            {
                _returned = new ApprovalCompleted(returned);
            }

            PropertyCollection recalled = Properties.Properties(Names.Recalled);
            if (recalled != null)
            {
                _recalled = new ApprovalCompleted(recalled);
            }

            PropertyCollection disabled = Properties.Properties(Names.Disabled);
            if (disabled != null)
            {
                _disabled = new ApprovalCompleted(disabled);
            }

            PropertyCollection messages = Properties.Properties(Names.Messages);
            if (messages != null)
            {
                _messages = new MessageCollection(messages);
            }

            // Attribute names come from the constants, not from the stored data. The
            // ApprovalSetting constructor writes them into the properties, overwriting any stored
            // names.
            PropertyCollection comments = Properties.Properties(Names.Comments);
            if (comments != null)
            {
                _comments = new ApprovalSetting(Names.CommentTextAttributeName, Names.CommentsThreadAttributeName, comments);
            }

            // The four-argument constructor also stores UseBindingSource as true. For example,
            // loading a stored "DeclineComments" child gives primary and secondary names of
            // "DeclineDetails" and a binding source flag of true, whatever was saved before.
            PropertyCollection declineComments = Properties.Properties("DeclineComments");
            if (declineComments != null)
            {
                _declineComments = new ApprovalSetting(Names.DeclineTextAttributeName, Names.DeclineCommentsBindingSourceName, true, declineComments);
            }

            PropertyCollection revertComments = Properties.Properties("RevertComments");
            if (revertComments != null)
            {
                // Revert comments have no attribute name constant, so the stored one is kept.
                _revertComments = new ApprovalSetting(revertComments.String("ApprovalTaskAttributeName"), revertComments);
            }

            // References get a single attribute name, OutwardReferences, and no secondary one.
            PropertyCollection references = Properties.Properties(Names.References);
            if (references != null)
            {
                _references = new ApprovalSetting(Names.OutwardReferencesAttributeName, references);
            }

            PropertyCollection step = Properties.Properties(Names.Step);
            if(step != null)
            {
                _step = new Step(step);
            }

            PropertyCollection reminderMessage = Properties.Properties("ReminderMessage");
            if (reminderMessage != null)
            {
                _reminderMessage = new ReminderMessage(reminderMessage);
            }

            PropertyCollection design = Properties.Properties("Design");
            if (design != null)
            {
                _design = new Design(design);
            }
        }

        /// <summary>
        /// Ensures the documents, messages and views lists exist before a build, even when nothing
        /// was added to them.
        /// </summary>
        void IBuild.Prepare()
        {
            createDocuments();
            createMessages();
            createViews();
        }

        /// <summary>
        /// Built once, on the first GetDirectiveContainers call, from whichever containers are set
        /// at that moment. Later calls return the same list.
        /// </summary>
        private List<IDirectiveContainer> _directiveContainers;
        public IEnumerable<IDirectiveContainer> GetDirectiveContainers()
        {
            populateDirectiveContainerList();
            return _directiveContainers;
        }

        private void populateDirectiveContainerList()
        {
            // The null check makes the list a one-time cache. Containers assigned after the first
            // call are not added.
            if (_directiveContainers == null)
            {
                _directiveContainers = new List<IDirectiveContainer>();
                // When none of the seven containers is set, the list stays empty. Revert comments,
                // step, reminder message and design are not part of this list.
                if (shouldPopulateDirectiveContainerList())
                {
                    addDirectiveContainer(_approved);
                    addDirectiveContainer(_returned);
                    addDirectiveContainer(_recalled);
                    addDirectiveContainer(_disabled);
                    addDirectiveContainer(_comments);
                    addDirectiveContainer(_declineComments);
                    addDirectiveContainer(_references);
                }
            }
        }

        private bool shouldPopulateDirectiveContainerList()
        {
            return _approved != null
                   || _returned != null
                   || _recalled != null
                   || _disabled != null
                   || _comments != null
                   || _declineComments != null
                   || _references != null;
        }

        /// <summary>
        /// Skips null entries, so only the containers that are set are added.
        /// </summary>
        private void addDirectiveContainer(IDirectiveContainer directiveContainer)
        {
            if (directiveContainer != null)
            {
                _directiveContainers.Add(directiveContainer);
            }
        }

    }
}
