/*
 * A typed wrapper over a hub event's property collection that carries the data for sending one
 * invitation: template, contact, project, license and result values. Each value is stored under a
 * key from the private Names class through an overloaded pair: the getter reads, and the setter
 * writes and returns the same event for chaining. Absent long and bool values read back as 0 and
 * false. HubEventOptions differs: it is kept as a nested property collection under its own key,
 * with a cached wrapper object that the getter creates lazily, the setter replaces, and
 * onPropertiesSet rebuilds when the event is loaded from existing properties.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.onboarding;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.onboarding
{
	public class SendInvitationEvent : HubEvent<SendInvitationEvent>
	{
		/// <summary>
		/// Creates an empty event tagged with its name; the caller fills it through the chained
		/// setters before use.
		/// </summary>
		public SendInvitationEvent()
			: base(Names.SendInvitationEvent)
		{
		}
		public SendInvitationEvent(HubPath hubPath)
			: base(Names.SendInvitationEvent, hubPath)
		{
		}

		/// <summary>
		/// Loads an event from a collection that already holds values; the base class then runs
		/// onPropertiesSet, which restores the options wrapper.
		/// </summary>
		public SendInvitationEvent(PropertyCollection properties)
			: base(properties)
		{
		}

		/// <summary>
		/// Drops "Event" from the name: "SendInvitationEvent" becomes "SendInvitation".
		/// </summary>
		public override string EventName => Names.SendInvitationEvent.Replace("Event", string.Empty);

		/// <summary>
		/// Cached wrapper for the nested options collection; null until the getter, the setter or
		/// onPropertiesSet assigns it.
		/// </summary>
		private HubEventOptions _hubEventOptions;

		/// <summary>
		/// Key strings for the property collection; changing a value changes the stored key and
		/// breaks reading of collections written with the old key.
		/// </summary>
		private static class Names
		{
			public const string SendInvitationEvent = "SendInvitationEvent";
			public const string InvitationTemplateId = "InvitationTemplateId";
			public const string InvitationTemplateEntityId = "InvitationTemplateEntityId";
			public const string ContactId = "ContactId";
			public const string ProjectId = "ProjectId";
			public const string ProjectName = "ProjectName";
			public const string AddToProjectDirectory = "AddToProjectDirectory";
			public const string TeamRole = "TeamRole";
			public const string TeamFunction = "TeamFunction";
			public const string StatusOnProject = "StatusOnProject";
			public const string DomainKey = "DomainKey";
			public const string FromDomainUserId = "FromDomainUserId";
			public const string EmailAddress = "EmailAddress";
			public const string InvitationKey = "InvitationKey";
			public const string HasError = "HasError";
			public const string ErrorMessageResourceKey = "ErrorMessageResourceKey";
			public const string IsUserInvitation = "IsUserInvitation";
			public const string AssignLicense = "AssignLicense";
			public const string LicenseBatchId = "LicenseBatchId";
			public const string ContactKey = "ContactKey";
			public const string InvitationId = "InvitationId";
			public const string ActionName = "ActionName";
			public const string PendingDomainUserId = "PendingDomainUserId";
			public const string ProfileDomainUserContactId = "ProfileDomainUserContactId";
			public const string IsAlnevanUser = "IsAlnevanUser";
			public const string SkipInvitationEmail = "SkipInvitationEmail";
			/// <summary>
			/// Key for the nested collection holding the options, not for a flat value like the
			/// other keys.
			/// </summary>
			public const string HubEventOptions = "HubEventOptions";
		}

		protected PartitionInvitationTemplate _partitionInvitationTemplate;

		/// <summary>
		/// No label is produced for this event; callers always get an empty string.
		/// </summary>
		public override string GetEventLabel()
		{
			return string.Empty;
		}

		public long InvitationTemplateId()
		{
			// GetValueOrDefault turns an absent key into 0, so an unset template id and an
			// explicit 0 read the same.
			return Properties.LongOrDefault(Names.InvitationTemplateId).GetValueOrDefault();
		}

		public SendInvitationEvent InvitationTemplateId(long invitationTemplateId)
		{
			// Writes the value and returns this, so calls chain as new
			// SendInvitationEvent().ContactId(7).ProjectId(3).
			Properties.Long(Names.InvitationTemplateId, invitationTemplateId);
			return this;
		}

		public long InvitationTemplateEntityId()
		{
			return Properties.LongOrDefault(Names.InvitationTemplateEntityId).GetValueOrDefault();
		}

		public SendInvitationEvent InvitationTemplateEntityId(long invitationTemplateEntityId)
		{
			Properties.Long(Names.InvitationTemplateEntityId, invitationTemplateEntityId);
			return this;
		}

		public long ContactId()
		{
			return Properties.LongOrDefault(Names.ContactId).GetValueOrDefault();
		}

		public SendInvitationEvent ContactId(long contactId)
		{
			Properties.Long(Names.ContactId, contactId);
			return this;
		}

		public long ProjectId()
		{
			return Properties.LongOrDefault(Names.ProjectId).GetValueOrDefault();
		}

		public SendInvitationEvent ProjectId(long projectId)
		{
			Properties.Long(Names.ProjectId, projectId);
			return this;
		}

		public string ProjectName()
		{
			// String getters apply no default, so an absent key yields whatever String returns for
			// a missing entry.
			return Properties.String(Names.ProjectName);
		}

		public SendInvitationEvent ProjectName(string projectName)
		{
			Properties.String(Names.ProjectName, projectName);
			return this;
		}

		public bool AddToProjectDirectory()
		{
			// An absent flag reads as false, so a caller that never sets it gets the same result
			// as one that sets false.
			return Properties.BoolOrDefault(Names.AddToProjectDirectory).GetValueOrDefault();
		}

		public SendInvitationEvent AddToProjectDirectory(bool addToProjectDirectory)
		{
			Properties.Bool(Names.AddToProjectDirectory, addToProjectDirectory);
			return this;
		}

		public string TeamRole()
		{
			return Properties.String(Names.TeamRole);
		}

		public SendInvitationEvent TeamRole(string teamRole)
		{
			Properties.String(Names.TeamRole, teamRole);
			return this;
		}

		public string TeamFunction()
		{
			return Properties.String(Names.TeamFunction);
		}

		public SendInvitationEvent TeamFunction(string teamFunction)
		{
			Properties.String(Names.TeamFunction, teamFunction);
			return this;
		}

		public string StatusOnProject()
		{
			return Properties.String(Names.StatusOnProject);
		}

		public SendInvitationEvent StatusOnProject(string statusOnProject)
		{
			Properties.String(Names.StatusOnProject, statusOnProject);
			return this;
		}

		public string DomainKey()
		{
			return Properties.String(Names.DomainKey);
		}

		public SendInvitationEvent DomainKey(string domainKey)
		{
			Properties.String(Names.DomainKey, domainKey);
			return this;
		}

		public long FromDomainUserId()
		{
			return Properties.LongOrDefault(Names.FromDomainUserId).GetValueOrDefault();
		}

		public SendInvitationEvent FromDomainUserId(long fromDomainUserId)
		{
			Properties.Long(Names.FromDomainUserId, fromDomainUserId);
			return this;
		}

		public string EmailAddress()
		{
			return Properties.String(Names.EmailAddress);
		}

		public SendInvitationEvent EmailAddress(string emailAddress)
		{
			Properties.String(Names.EmailAddress, emailAddress);
			return this;
		}

		public string InvitationKey()
		{
			return Properties.String(Names.InvitationKey);
		}

		public SendInvitationEvent InvitationKey(string invitationKey)
		{
			Properties.String(Names.InvitationKey, invitationKey);
			return this;
		}

		public bool HasError()
		{
			// HasError and ErrorMessageResourceKey are separate keys; setting one does not set the
			// other.
			return Properties.BoolOrDefault(Names.HasError).GetValueOrDefault();
		}

		public SendInvitationEvent HasError(bool hasError)
		{
			Properties.Bool(Names.HasError, hasError);
			return this;
		}

		public string ErrorMessageResourceKey()
		{
			return Properties.String(Names.ErrorMessageResourceKey);
		}

		public SendInvitationEvent ErrorMessageResourceKey(string errorMessageResourceKey)
		{
			Properties.String(Names.ErrorMessageResourceKey, errorMessageResourceKey);
			return this;
		}

		public bool IsUserInvitation()
		{
			return Properties.BoolOrDefault(Names.IsUserInvitation).GetValueOrDefault();
		}

		public SendInvitationEvent IsUserInvitation(bool isUserInvitation)
		{
			Properties.Bool(Names.IsUserInvitation, isUserInvitation);
			return this;
		}

		public bool AssignLicense()
		{
			return Properties.BoolOrDefault(Names.AssignLicense).GetValueOrDefault();
		}

		public SendInvitationEvent AssignLicense(bool assignLicense)
		{
			Properties.Bool(Names.AssignLicense, assignLicense);
			return this;
		}

		public long LicenseBatchId()
		{
			return Properties.LongOrDefault(Names.LicenseBatchId).GetValueOrDefault();
		}

		public SendInvitationEvent LicenseBatchId(long licenseBatchId)
		{
			Properties.Long(Names.LicenseBatchId, licenseBatchId);
			return this;
		}

		public string ContactKey()
		{
			return Properties.String(Names.ContactKey);
		}

		public SendInvitationEvent ContactKey(string contactKey)
		{
			Properties.String(Names.ContactKey, contactKey);
			return this;
		}

		public long InvitationId()
		{
			return Properties.LongOrDefault(Names.InvitationId).GetValueOrDefault();
		}

		public SendInvitationEvent InvitationId(long invitationId)
		{
			Properties.Long(Names.InvitationId, invitationId);
			return this;
		}

		public string ActionName()
		{
			return Properties.String(Names.ActionName);
		}

		public SendInvitationEvent ActionName(string actionName)
		{
			Properties.String(Names.ActionName, actionName);
			return this;
		}

		public long PendingDomainUserId()
		{
			return Properties.LongOrDefault(Names.PendingDomainUserId).GetValueOrDefault();
		}

		public SendInvitationEvent PendingDomainUserId(long pendingDomainUserId)
		{
			Properties.Long(Names.PendingDomainUserId, pendingDomainUserId);
			return this;
		}

		public long ProfileDomainUserContactId()
		{
			return Properties.LongOrDefault(Names.ProfileDomainUserContactId).GetValueOrDefault();
		}

		public SendInvitationEvent ProfileDomainUserContactId(long profileDomainUserContactId)
		{
			Properties.Long(Names.ProfileDomainUserContactId, profileDomainUserContactId);
			return this;
		}

		public bool IsAlnevanUser()
		{
			return Properties.BoolOrDefault(Names.IsAlnevanUser).GetValueOrDefault();
		}

		public SendInvitationEvent IsAlnevanUser(bool isAlnevanUser)
		{
			Properties.Bool(Names.IsAlnevanUser, isAlnevanUser);
			return this;
		}

		public bool SkipInvitationEmail()
		{
			return Properties.BoolOrDefault(Names.SkipInvitationEmail).GetValueOrDefault();
		}

		public SendInvitationEvent SkipInvitationEmail(bool skipInvitationEmail)
		{
			Properties.Bool(Names.SkipInvitationEmail, skipInvitationEmail);
			return this;
		}

		/// <summary>
		/// Lazy getter: on first use with nothing cached, it creates an empty options object and
		/// stores its collection under the options key, so later calls return the same object.
		/// </summary>
		public HubEventOptions HubEventOptions()
		{
			if (_hubEventOptions == null)
			{
				_hubEventOptions = new HubEventOptions();

				// Storing the new options' collection puts the nested entry into this event's
				// properties, not only into the cached field.
				Properties.Properties(Names.HubEventOptions, _hubEventOptions.Properties);
			}

			return _hubEventOptions;
		}

		/// <summary>
		/// Replaces both the cached wrapper and the stored nested collection; the argument must not
		/// be null, since its Properties is read next.
		/// </summary>
		public SendInvitationEvent HubEventOptions(HubEventOptions hubEventOptions)
		{
			_hubEventOptions = hubEventOptions;

			Properties.Properties(Names.HubEventOptions, _hubEventOptions.Properties);

			return this;
		}

		/// <summary>
		/// Rebuilds the cached options wrapper from the nested collection whenever a collection is
		/// set on the event.
		/// </summary>
		protected override void onPropertiesSet()
		{
			// Runs the base step first, so the property collection is in place before the nested
			// options are read from it.
			base.onPropertiesSet();

			// HubEventOptions

			var hubEventOptionsProperties = Properties.Properties(Names.HubEventOptions);

			// When there is no nested entry, the cache is left unchanged, so a null cache is later
			// filled by the lazy getter.
			if (hubEventOptionsProperties != null)
			{
				// Wraps the stored nested collection so that getter calls return options that
				// match the loaded properties.
				_hubEventOptions = new HubEventOptions(hubEventOptionsProperties);
			}
		}
	}
}
