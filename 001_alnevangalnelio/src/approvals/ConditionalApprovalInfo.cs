/*
 * Holds one conditional approval setup as typed getters and chainable setters over the property
 * collection inherited from Propertied, so each setting lives under a string key and most are read
 * back with a default when absent. Each setter writes its key and returns the same instance, so
 * calls can be chained. Two nested lists, configuration roles and custom message recipients, are
 * kept in typed collections that are built on the first add, or rebuilt in onPropertiesSet from
 * sub-collections already present. GetApprovalCondition turns the stored Conditions text into a
 * Condition object. An attached ApprovalInfo and three observable recipient lists are kept only as
 * in-memory members, outside the property collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;
using System.Xml.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.approvals
{
    /**
        Class Structure

            ConditionalApprovalInfo
            |---ApprovalConfigurationRole
            |   |-- NameRoles
            |   |-- GroupRoles
            |---ApprovalCustomMessageRecipient


        Concerning Conditions and how they are used.

        ConditionalApprovalInfo -> Conditions = "<Conditions><PropertyValue Name="ChangeRequest.Approved"
                            ControlType="System.Collections.Specialized.HybridDictionary" SystemType="System.Collections.Specialized.HybridDictionary">
                            <PropertyValue Name="PropertyName" SystemType="System.String">ChangeRequest.Approved</PropertyValue>
                            <PropertyValue Name="ControlToDepend" SystemType="System.String">ChangeRequest.Approved</PropertyValue>
                            <PropertyValue Name="DataType" SystemType="System.String">System.DateTime</PropertyValue>
                            <PropertyValue Name="Relationship" SystemType="System.String">NULL</PropertyValue>
                            <PropertyValue Name="Value" SystemType="System.String">20200701</PropertyValue>
                            <PropertyValue Name="Op" SystemType="System.String">BetweenInclusive</PropertyValue>
                            <PropertyValue Name="Value2" SystemType="System.String">20200730</PropertyValue>
                            <PropertyValue Name="ParentIndex" SystemType="System.String">0</PropertyValue>
                            <PropertyValue Name="Index" SystemType="System.String">1</PropertyValue></PropertyValue></Conditions>"

        But because we are creating a PropertyCollection, there are not 'metadata' records with data type information.
    */
    public class ConditionalApprovalInfo : alnevan.galnelio.property.Propertied
    {


        #region Names

        /// <summary>
        /// Keys shared by the parameterless constructor and the two nested lists.
        /// ConfigurationRoles and CustomMessageRecipients are used both when a list is first
        /// created and when onPropertiesSet rebuilds it, so a changed value here must still match
        /// the key in existing stored data.
        /// </summary>
        private static class Names
        {
            public const string ConditionalApprovalInfo = "ConditionalApprovalInfo";
            public const string ConfigurationRoles = "ConfigurationRoles";
            public const string CustomMessageRecipients = "CustomMessageRecipients";
        }

        #endregion


        #region Conditions

        /// <summary>
        /// Builds the condition for this approval from the Conditions text. Null or empty text
        /// gives null. Otherwise the text is HTML-decoded, parsed as one XML element, wrapped in a
        /// PropertyCollection and passed to ConditionFactory. With the layout in the class comment,
        /// the parsed root is the Conditions element, and its PropertyValue child carries
        /// PropertyName, Op, Value, Value2 and the index entries.
        /// </summary>
        public alnevan.galnelio.hub.condition.Condition GetApprovalCondition()
        {
            // Reads the same key that Conditions(string) writes, so that text must be set first.
            // No parsed copy is kept, so the text is decoded and parsed again on every call.
            string conditionXml = Conditions();
            if (!String.IsNullOrEmpty(conditionXml))
            {
                // Decoding must come before parsing: an encoded string such as one holding
                // &lt;Conditions&gt; would otherwise not parse as XML. Malformed XML makes
                // XElement.Parse throw, so this method can throw for a bad stored value.
                XElement node = XElement.Parse(WebUtility.HtmlDecode(conditionXml));

                if (node != null)
                {
                    // The PropertyCollection is built from the parsed element, not from this
                    // object's Properties. As the class comment notes, it therefore carries no
                    // metadata records with data type information.
                    return ConditionFactory.CreateCondition(new PropertyCollection(node));
                }
            }
            // Reached only when no Conditions text is stored, so callers must treat a null result
            // as no condition being set.
            return null;
        }

        #endregion


        #region Apps - Approvals

        // used by the app only - not to be submitted in the eml

        public ObservableCollection<object> AllCustomMessageRecipients { get; } = new ObservableCollection<object>();

        /// <summary>
        /// A plain auto-property created once and never replaced. It is separate from the recipient
        /// collection kept in Properties, and this class does not copy between the two.
        /// </summary>
        public ObservableCollection<object> AvailableCustomMessageRecipients { get; } = new ObservableCollection<object>();

        /// <summary>
        /// Like the two lists above, it is held only in memory on this object and is never written
        /// to Properties.
        /// </summary>
        public ObservableCollection<object> SelectedCustomMessageRecipients { get; } = new ObservableCollection<object>();

        #endregion



        #region Constructors

        /// <summary>
        /// Starts an empty property set named ConditionalApprovalInfo, for building a new approval
        /// in code through the chained setters.
        /// </summary>
        public ConditionalApprovalInfo()
        : base(Names.ConditionalApprovalInfo)
        {
        }
        /// <summary>
        /// Wraps an existing property collection, which is how ConditionalApprovalInfoCollection
        /// creates each item. This constructor adds nothing itself, so the nested role and
        /// recipient wrappers depend on onPropertiesSet.
        /// </summary>
        public ConditionalApprovalInfo(PropertyCollection properties)
        : base(properties)
        {
        }
        #endregion


        #region Header info

        /// <summary>
        /// An absent IsActive key reads as true because true is the default passed. The trailing ??
        /// false applies only if the lookup still yields null.
        /// </summary>
        public bool IsActive()
        {
            return Properties.BoolOrDefault("IsActive", true) ?? false;
        }
        public ConditionalApprovalInfo IsActive(bool isActive)
        {
            Properties.Bool("IsActive", isActive);
            return this;
        }

        /// <summary>
        /// ApprovalPath, AppName and Description use plain String reads with no default passed. An
        /// unset value therefore comes back as whatever Properties.String gives for a key that is
        /// not stored.
        /// </summary>
        public string ApprovalPath()
        {
            return Properties.String("ApprovalPath");
        }
        public ConditionalApprovalInfo ApprovalPath(string approvalPath)
        {
            Properties.String("ApprovalPath", approvalPath);
            return this;
        }
        public string AppName()
        {
            return Properties.String("AppName");
        }
        public ConditionalApprovalInfo AppName(string appName)
        {
            Properties.String("AppName", appName);
            return this;
        }
        /// <summary>
        /// Returns 0 when unset, through both the default passed and the trailing ?? 0. PartitionId
        /// and ApprovalId follow the same rule.
        /// </summary>
        public long Id()
        {
            return Properties.LongOrDefault("Id", 0) ?? 0;
        }
        public ConditionalApprovalInfo Id(long id)
        {
            Properties.Long("Id", id);
            return this;
        }
        /// <summary>
        /// Unlike Id, this reads through Long with no default, so its result for an unset key
        /// depends on Properties.Long.
        /// </summary>
        public long DomainId()
        {
            return Properties.Long("DomainId");
        }
        public ConditionalApprovalInfo DomainId(long domainId)
        {
            Properties.Long("DomainId", domainId);
            return this;
        }
        public long PartitionId()
        {
            return Properties.LongOrDefault("PartitionId", 0) ?? 0;
        }
        public ConditionalApprovalInfo PartitionId(long partitionId)
        {
            Properties.Long("PartitionId", partitionId);
            return this;
        }
        
        /// <summary>
        /// Defaults to false, so an approval counts as the default one only after IsDefault(true)
        /// has been written.
        /// </summary>
        public bool IsDefault()
        {
            return Properties.BoolOrDefault("IsDefault", false) ?? false;
        }
        public ConditionalApprovalInfo IsDefault(bool isDefault)
        {
            Properties.Bool("IsDefault", isDefault);
            return this;
        }

        /// <summary>
        /// Reads 0 when unset. The setter stores any int without checking its range.
        /// </summary>
        public int Number()
        {
            return Properties.IntOrDefault("Number", 0) ?? 0;
        }
        public ConditionalApprovalInfo Number(int number)
        {
            Properties.Int("Number", number);
            return this;
        }

        public string Description()
        {
            return Properties.String("Description");
        }
        public ConditionalApprovalInfo Description(string description)
        {
            Properties.String("Description", description);
            return this;
        }

        public long ApprovalId()
        {
            return Properties.LongOrDefault("ApprovalId", 0) ?? 0;
        }
        public ConditionalApprovalInfo ApprovalId(long id)
        {
            Properties.Long("ApprovalId", id);
            return this;
        }

        #endregion


        #region Conditional Info

        /// <summary>
        /// Returns the raw stored text, which may still be HTML-encoded. Only GetApprovalCondition
        /// decodes and parses it.
        /// </summary>
        public string Conditions()
        {
            return Properties.String("Conditions");
        }
        /// <summary>
        /// Stores the text as given, with no validation. Malformed XML only shows up later, when
        /// GetApprovalCondition throws while parsing it.
        /// </summary>
        public ConditionalApprovalInfo Conditions(string conditions)
        {
            Properties.String("Conditions", conditions);
            return this;
        }

        #endregion


        #region Enablement/Type

        /// <summary>
        /// IsEnable is a separate key from IsActive and defaults to false, while IsActive defaults
        /// to true. A fresh approval therefore reports itself as active but not enabled.
        /// </summary>
        public bool IsEnable()
        {
            return Properties.BoolOrDefault("IsEnable", false) ?? false;
        }
        public ConditionalApprovalInfo IsEnable(bool isEnable)
        {
            Properties.Bool("IsEnable", isEnable);
            return this;
        }

        /// <summary>
        /// The getter reads through EnumOrDefault with PIN as the default, but the setter below
        /// stores a plain string, so what it writes is whatever text the caller passes.
        /// </summary>
        public ApprovalType ApprovalType()
        {
            return Properties.EnumOrDefault<ApprovalType>("ApprovalType", alnevan.galnelio.approvals.ApprovalType.PIN);
        }
        public ConditionalApprovalInfo ApprovalType(string approvalType)
        {
            Properties.String("ApprovalType", approvalType);
            return this;
        }

        /// <summary>
        /// Same pattern as ApprovalType: a string setter paired with an enum getter whose default
        /// is ApprovalLimit.
        /// </summary>
        public ApprovalMethod ApprovalMethod()
        {
            return Properties.EnumOrDefault<ApprovalMethod>("ApprovalMethod", alnevan.galnelio.approvals.ApprovalMethod.ApprovalLimit);
        }
        public ConditionalApprovalInfo ApprovalMethod(string approvalMethod)
        {
            Properties.String("ApprovalMethod", approvalMethod);
            return this;
        }

        #endregion


        #region Document Options

        /// <summary>
        /// Unlike ApprovalType, both sides use the enum type here: the setter writes through
        /// Properties.Enum, and the getter defaults to UseSignatureTokens.
        /// </summary>
        public PINApprovalDocumentOptions PINApprovalDocumentOption()
        {
            return Properties.EnumOrDefault("PINApprovalDocumentOption", PINApprovalDocumentOptions.UseSignatureTokens);
        }
        public ConditionalApprovalInfo PINApprovalDocumentOption(PINApprovalDocumentOptions option)
        {
            Properties.Enum("PINApprovalDocumentOption", option);
            return this;
        }

        public bool PINApprovalAttachToReferences()
        {
            return Properties.BoolOrDefault("PINApprovalAttachToReferences", false) ?? false;
        }
        public ConditionalApprovalInfo PINApprovalAttachToReferences(bool attachToReferences)
        {
            Properties.Bool("PINApprovalAttachToReferences", attachToReferences);
            return this;
        }

        #endregion


        #region Reviewer/Approver Info


        /// <summary>
        /// Defaults to 1 when unset. The setter accepts any int, including 0 or negative values,
        /// without checking.
        /// </summary>
        public int MinimumApprovalsRequired()
        {
            return Properties.IntOrDefault("MinimumApprovalsRequired", 1) ?? 1;
        }
        public ConditionalApprovalInfo MinimumApprovalsRequired(int minApprovalsRequired)
        {
            Properties.Int("MinimumApprovalsRequired", minApprovalsRequired);
            return this;
        }

        #endregion


        #region Initiation/Completion Info

        /// <summary>
        /// An absent key reads as true because true is the default passed. The setter's parameter
        /// name differs, but it writes the same UseApprovalDocument key.
        /// </summary>
        public bool UseApprovalDocument()
        {
            return Properties.BoolOrDefault("UseApprovalDocument", true) ?? false;
        }

        public ConditionalApprovalInfo UseApprovalDocument(bool useCompositeDocument)
        {
            Properties.Bool("UseApprovalDocument", useCompositeDocument);
            return this;
        }


        /// <summary>
        /// The initiation and completion modes follow the ApprovalType pattern: each is stored as a
        /// string and read back as an enum that defaults to its Default member.
        /// </summary>
        public ApprovalTaskInitiationMode TaskInitiationMode()
        {
            return Properties.EnumOrDefault("TaskInitiationMode", ApprovalTaskInitiationMode.Default);
        }
        public ConditionalApprovalInfo TaskInitiationMode(string mode)
        {
            Properties.String("TaskInitiationMode", mode);
            return this;
        }

        public ApprovalTaskCompletionMode TaskCompletionMode()
        {
            return Properties.EnumOrDefault("TaskCompletionMode", ApprovalTaskCompletionMode.Default);
        }
        public ConditionalApprovalInfo TaskCompletionMode(string mode)
        {
            Properties.String("TaskCompletionMode", mode);
            return this;
        }

        #endregion


        #region Restriction Info

        /// <summary>
        /// Each comment and reference flag is its own key and defaults to false. Nothing here ties
        /// RequiresComments to UsesComments, so either can be set without the other.
        /// </summary>
        public bool UsesComments()
        {
            return Properties.BoolOrDefault("UsesComments", false) ?? false;
        }
        public ConditionalApprovalInfo UsesComments(bool isEnable)
        {
            Properties.Bool("UsesComments", isEnable);
            return this;
        }

        public bool RequiresComments()
        {
            return Properties.BoolOrDefault("RequiresComments", false) ?? false;
        }
        public ConditionalApprovalInfo RequiresComments(bool isEnable)
        {
            Properties.Bool("RequiresComments", isEnable);
            return this;
        }

        public bool IncludeExistingComments()
        {
            return Properties.BoolOrDefault("IncludeExistingComments", false) ?? false;
        }
        public ConditionalApprovalInfo IncludeExistingComments(bool includeExistingComments)
        {
            Properties.Bool("IncludeExistingComments", includeExistingComments);
            return this;
        }

        public bool UsesReferences()
        {
            return Properties.BoolOrDefault("UsesReferences", false) ?? false;
        }
        public ConditionalApprovalInfo UsesReferences(bool isEnable)
        {
            Properties.Bool("UsesReferences", isEnable);
            return this;
        }
        public bool RequiresReferences()
        {
            return Properties.BoolOrDefault("RequiresReferences", false) ?? false;
        }
        public ConditionalApprovalInfo RequiresReferences(bool isEnable)
        {
            Properties.Bool("RequiresReferences", isEnable);
            return this;
        }

        public bool AllowMarkups()
        {
            return Properties.BoolOrDefault("AllowMarkups", false) ?? false;
        }
        public ConditionalApprovalInfo AllowMarkups(bool isEnable)
        {
            Properties.Bool("AllowMarkups", isEnable);
            return this;
        }

        #endregion


        #region Custom Info

        /// <summary>
        /// The flag and the message are separate keys, so setting CustomCompletionMessage does not
        /// turn on UseCustomCompletionMessage.
        /// </summary>
        public bool UseCustomCompletionMessage()
        {
            return Properties.BoolOrDefault("UseCustomCompletionMessage", false) ?? false;
        }
        public ConditionalApprovalInfo UseCustomCompletionMessage(bool useCustomCompletionMessage)
        {
            Properties.Bool("UseCustomCompletionMessage", useCustomCompletionMessage);
            return this;
        }

        public string CustomCompletionMessage()
        {
            return Properties.String("CustomCompletionMessage");
        }
        public ConditionalApprovalInfo CustomCompletionMessage(string customCompletionMessage)
        {
            Properties.String("CustomCompletionMessage", customCompletionMessage);
            return this;
        }
        #endregion


        #region Other Info

        public bool IncludeAllStepRecipients()
        {
            return Properties.BoolOrDefault("IncludeAllStepRecipients", false) ?? false;
        }
        public ConditionalApprovalInfo IncludeAllStepRecipients(bool includeAllStepRecipients)
        {
            Properties.Bool("IncludeAllStepRecipients", includeAllStepRecipients);
            return this;
        }
        #endregion


        #region Reminders Info

        /// <summary>
        /// Defaults to false. The day counts and send time below keep their own values whether or
        /// not reminders are switched on.
        /// </summary>
        public bool SendReminders()
        {
            return Properties.BoolOrDefault("SendReminders", false) ?? false;
        }
        public ConditionalApprovalInfo SendReminders(bool isEnabled)
        {
            Properties.Bool("SendReminders", isEnabled);
            return this;
        }

        /// <summary>
        /// Defaults to 1 when unset, as RepeatReminderDays does.
        /// </summary>
        public int InitialReminderDays()
        {
            return Properties.IntOrDefault("InitialReminderDays", 1) ?? 1;
        }
        public ConditionalApprovalInfo InitialReminderDays(long days)
        {
            Properties.Long("InitialReminderDays", days);
            return this;
        }

        public int RepeatReminderDays()
        {
            return Properties.IntOrDefault("RepeatReminderDays", 1) ?? 1;
        }
        public ConditionalApprovalInfo RepeatReminderDays(long days)
        {
            Properties.Long("RepeatReminderDays", days);
            return this;
        }

        /// <summary>
        /// Uses ApprovalInfo's shared default both as the lookup default and as the fallback for a
        /// null result, so an unset value always reports that default time.
        /// </summary>
        public TimeSpan ReminderSendTime()
        {
            return Properties.TimeSpanOrDefault("ReminderSendTime", alnevan.galnelio.approvals.ApprovalInfo._defaultReminderSendTime) ?? alnevan.galnelio.approvals.ApprovalInfo._defaultReminderSendTime;
        }
        /// <summary>
        /// Takes a nullable TimeSpan and passes null straight to Properties.TimeSpan. If the stored
        /// value then reads as null, the getter reports ApprovalInfo's default.
        /// </summary>
        public ConditionalApprovalInfo ReminderSendTime(TimeSpan? value)
        {
            Properties.TimeSpan("ReminderSendTime", value);
            return this;
        }

        #endregion


        #region Limit Info

        public bool UseAbsoluteValueForNegativeAmounts()
        {
            return Properties.BoolOrDefault("UseAbsoluteValueForNegativeAmounts", false) ?? false;
        }
        public ConditionalApprovalInfo UseAbsoluteValueForNegativeAmounts(bool useAbsoluteValues)
        {
            Properties.Bool("UseAbsoluteValueForNegativeAmounts", useAbsoluteValues);
            return this;
        }

        /// <summary>
        /// Like UseAbsoluteValueForNegativeAmounts, this flag defaults to false when unset.
        /// </summary>
        public bool UseProjectLimits()
        {
            return Properties.BoolOrDefault("UseProjectLimits", false) ?? false;
        }
        public ConditionalApprovalInfo UseProjectLimits(bool useProjectLimits)
        {
            Properties.Bool("UseProjectLimits", useProjectLimits);
            return this;
        }
        #endregion


        #region Custom Action Labels

        public bool AllowRevert()
        {
            return Properties.BoolOrDefault("AllowRevert", false) ?? false;
        }
        /// <summary>
        /// Takes a nullable bool and passes null through unchanged. The getter maps an unset or
        /// null value to false.
        /// </summary>
        public ConditionalApprovalInfo AllowRevert(bool? allowRevert)
        {
            Properties.Bool("AllowRevert", allowRevert);
            return this;
        }

        public bool UseCustomActionLabels()
        {
            return Properties.BoolOrDefault("UseCustomActionLabels", false) ?? false;
        }
        public ConditionalApprovalInfo UseCustomActionLabels(bool? useCustomActionLabels)
        {
            Properties.Bool("UseCustomActionLabels", useCustomActionLabels);
            return this;
        }

        /// <summary>
        /// The label getters pass no default. UseCustomActionLabels is a separate flag, and setting
        /// a label does not change it.
        /// </summary>
        public string IntermediateApproveActionLabel()
        {
            return Properties.String("IntermediateApproveActionLabel");
        }
        public ConditionalApprovalInfo IntermediateApproveActionLabel(string label)
        {
            Properties.String("IntermediateApproveActionLabel", label);
            return this;
        }

        public string FinalApproveActionLabel()
        {
            return Properties.String("FinalApproveActionLabel");
        }
        public ConditionalApprovalInfo FinalApproveActionLabel(string label)
        {
            Properties.String("FinalApproveActionLabel", label);
            return this;
        }


        public string DeclineActionLabel()
        {
            return Properties.String("DeclineActionLabel");
        }
        public ConditionalApprovalInfo DeclineActionLabel(string label)
        {
            Properties.String("DeclineActionLabel", label);
            return this;
        }

        public string ReviewCompleteActionLabel()
        {
            return Properties.String("ReviewCompleteActionLabel");
        }
        public ConditionalApprovalInfo ReviewCompleteActionLabel(string label)
        {
            Properties.String("ReviewCompleteActionLabel", label);
            return this;
        }

        public string RevertActionLabel()
        {
            return Properties.String("RevertActionLabel");
        }
        public ConditionalApprovalInfo RevertActionLabel(string label)
        {
            Properties.String("RevertActionLabel", label);
            return this;
        }

        #endregion



        #region Approval Configuration Role Handling
        /// <summary>
        /// Returns a shared empty ordered list when no roles exist, so reading never creates the
        /// ConfigurationRoles sub-collection.
        /// </summary>
        public IOrdered<ApprovalConfigurationRole> ApprovalConfigurationRoles()
        {
            return _configurationRoles ?? OrderedHelper<ApprovalConfigurationRole>.Empty;
        }

        /// <summary>
        /// Creates the role collection on first use, then appends the given role through the
        /// collection's Add.
        /// </summary>
        public ConditionalApprovalInfo ApprovalConfigurationRole(ApprovalConfigurationRole approvalConfigurationRole)
        {
            createApprovalConfigurationRoles();
            _configurationRoles.Add(approvalConfigurationRole);
            return this;
        }

        /// <summary>
        /// Builds the wrapper through Properties.New under the ConfigurationRoles key, the same key
        /// onPropertiesSet reads. It does nothing when a wrapper already exists, whether it was
        /// made here or in onPropertiesSet.
        /// </summary>
        void createApprovalConfigurationRoles()
        {
            if (_configurationRoles == null)
            {
                _configurationRoles = new ApprovalConfigurationRoleCollection(Properties.New(Names.ConfigurationRoles));
            }
        }

        /// <summary>
        /// Null until the first role is added or until onPropertiesSet finds a ConfigurationRoles
        /// sub-collection.
        /// </summary>
        ApprovalConfigurationRoleCollection _configurationRoles;

        /// <summary>
        /// Does not create the collection first. Called before any role has been added or loaded,
        /// it dereferences a null field and throws NullReferenceException.
        /// </summary>
        public ConditionalApprovalInfo RemoveApprovalConfigurationRole(ApprovalConfigurationRole configurationRole)
        {
            _configurationRoles.Remove(configurationRole);
            return this;
        }
        #endregion


        #region ApprovalInfo
        /// <summary>
        /// Returns only what was last passed to the setter below, or null if nothing was.
        /// </summary>
        public ApprovalInfo ApprovalInfo()
        {
            return _approvalInfo;
        }
        public ConditionalApprovalInfo ApprovalInfo(ApprovalInfo approvalInfo)
        {
            _approvalInfo = approvalInfo;
            return this;
        }
        /// <summary>
        /// Held only in this field and never written to Properties. onPropertiesSet does not
        /// restore it, so it must be set again on an object rebuilt from stored properties.
        /// </summary>
        ApprovalInfo _approvalInfo;
        #endregion


        #region Propertied
        /// <summary>
        /// Runs the base handling first, then rebuilds both typed list wrappers from
        /// sub-collections already in Properties. When a sub-collection is absent, its field keeps
        /// its previous value instead of being cleared.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Configuration Roles
            // PropertyValue <ConfigurationRoles>
            PropertyCollection approvalConfigurationRoles = Properties.Properties(Names.ConfigurationRoles);
            if (approvalConfigurationRoles != null)
            {
                _configurationRoles = new ApprovalConfigurationRoleCollection(approvalConfigurationRoles);
            }

            // Custom Message Recipients
            // PropertyValue <CustomMessageRecipients>
            PropertyCollection customMessageRecipients = Properties.Properties(Names.CustomMessageRecipients);
            if (customMessageRecipients != null)
            {
                _recipients = new ApprovalCustomMessageRecipientCollection(customMessageRecipients);
            }
        }
        #endregion


        #region Recipient

        /// <summary>
        /// Returns a shared empty list when no recipients exist, so reading does not create the
        /// CustomMessageRecipients sub-collection.
        /// </summary>
        public IOrdered<ApprovalCustomMessageRecipient> ApprovalCustomMessageRecipients()
        {
            return _recipients ?? OrderedHelper<ApprovalCustomMessageRecipient>.Empty;
        }

        /// <summary>
        /// Creates the recipient collection on first use, then appends the given recipient.
        /// </summary>
        public ConditionalApprovalInfo ApprovalCustomMessageRecipient(ApprovalCustomMessageRecipient approvalCustomMessageRecipient)
        {
            createApprovalCustomMessageRecipients();
            _recipients.Add(approvalCustomMessageRecipient);
            return this;
        }

        /// <summary>
        /// Uses the CustomMessageRecipients key, the same key onPropertiesSet reads, and keeps an
        /// existing wrapper if there is one.
        /// </summary>
        void createApprovalCustomMessageRecipients()
        {
            if (_recipients == null)
            {
                _recipients = new ApprovalCustomMessageRecipientCollection(Properties.New(Names.CustomMessageRecipients));
            }
        }

        ApprovalCustomMessageRecipientCollection _recipients;

        /// <summary>
        /// Like RemoveApprovalConfigurationRole, this throws NullReferenceException if no recipient
        /// has been added or loaded yet.
        /// </summary>
        public ConditionalApprovalInfo RemoveApprovalCustomMessageRecipients(ApprovalCustomMessageRecipient approvalCustomMessageRecipient)
        {
            _recipients.Remove(approvalCustomMessageRecipient);
            return this;
        }

        #endregion

    }
}
