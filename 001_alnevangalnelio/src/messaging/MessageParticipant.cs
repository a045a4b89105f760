/*
 * Describes one sender or recipient of a message, as an email address, contact, group or keyed
 * entity. The copy constructor clones keys and the email address. NotEqual compares two
 * participants only by their email address text.
 */
using alnevan.galnelio.email;
using alnevan.galnelio.entity;
using alnevan.galnelio.contact;
namespace alnevan.galnelio.messaging
{
	public class MessageParticipant
	{
		#region Info
		public long? Id { get; set; }
		public long? MessageParticipantId { get; set; }
		
		#region Key
		private EntityKey _key;
		public EntityKey Key
		{
			get { return _key; }
			set { _key = value; }
		}
		#endregion
		#region ParticipantType
		private MessageParticipantType _participantType;
		public MessageParticipantType ParticipantType
		{
			get { return _participantType; }
			set { _participantType = value; }
		}
		#endregion
		#region EmailAddress
		private EmailAddress _emailAddress;
		public EmailAddress EmailAddress
		{
			get { return _emailAddress; }
			set { _emailAddress = value; }
		}
		#endregion
		#region FirstName
		private string _firstName;
		public string FirstName
		{
			get { return _firstName; }
			set { _firstName = value; }
		}
		#endregion
		#region LastName
		private string _lastName;
		public string LastName
		{
			get { return _lastName; }
			set { _lastName = value; }
		}
		#endregion
		#region CommunityContactId
		private EntityKey _communityContactKey;
		public EntityKey CommunityContactKey
		{
			get { return _communityContactKey; }
			set { _communityContactKey = value; }
		}
		#endregion
		#region LocalContactId
		private EntityKey _localContactKey;
		public EntityKey LocalContactKey
		{
			get { return _localContactKey; }
			set { _localContactKey = value; }
		}
		#endregion
		#region GroupName
		private string _groupName;
		public string GroupName
		{
			get { return _groupName; }
			set { _groupName = value; }
		}
		#endregion
		#region GroupId
		private long _groupId;
		public long GroupId
		{
			get { return _groupId; }
			set { _groupId = value; }
		}
		#endregion
		#region GroupPartitionId
		private long _groupPartitionId;
		public long GroupPartitionId
		{
			get { return _groupPartitionId; }
			set { _groupPartitionId = value; }
		}
		#endregion
		#region Label
		private string _label;
		public string Label
		{
			get { return _label; }
			set { _label = value; }
		}
		#endregion
		#region DomainKey
		private string _domainKey;
		public string DomainKey
		{
			get { return _domainKey; }
			set { _domainKey = value; }
		}
		#endregion
		#region PersonalDomainKey
		private string _personalDomainKey;
		public string PersonalDomainKey
		{
			get { return _personalDomainKey; }
			set { _personalDomainKey = value; }
		}
		#endregion
		#region Contact
		private Contact _contact;
		/// <summary>
		/// For use when adding message participants that needs to be communicated to a recipients. 
		/// </summary>
		public Contact Contact
		{
			get { return _contact; }
			set { _contact = value; }
		}
		#endregion
		#endregion

		#region Constructors
		/// <summary>
		/// The type defaults to EmailAddress and Key is a new EntityKey, so Key is not null after
		/// construction; CommunityContactKey and LocalContactKey stay null.
		/// </summary>
		public MessageParticipant()
		{
			_participantType = MessageParticipantType.EmailAddress;
			_key = new EntityKey();
		}

		public MessageParticipant(MessageParticipantType participantType)
		{
			_participantType = participantType;
			_key = new EntityKey();
		}

		/// <summary>
		/// With copyKeys true, Key, CommunityContactKey and LocalContactKey are cloned; with false,
		/// Key becomes a fresh EntityKey and the other two keys stay null. Contact and the group,
		/// label and domain values are assigned as they are. Id, MessageParticipantId, FirstName
		/// and LastName are not copied.
		/// </summary>
		public MessageParticipant(MessageParticipant messageParticipant, bool copyKeys)
		{
			this._participantType = messageParticipant.ParticipantType;
			this._groupName = messageParticipant.GroupName;
			this._groupId = messageParticipant.GroupId;
			this._groupPartitionId = messageParticipant.GroupPartitionId;
			this._label = messageParticipant.Label;
			this._domainKey = messageParticipant.DomainKey;
			this._personalDomainKey = messageParticipant.PersonalDomainKey;
			this._contact = messageParticipant.Contact;

			// A null source Key also yields a fresh EntityKey, even when copyKeys is true.
			_key = copyKeys && messageParticipant.Key != null ? new EntityKey(messageParticipant.Key) : new EntityKey();

			// The email address is cloned, so editing it on the copy leaves the source participant
			// unchanged.
			if (messageParticipant.EmailAddress != null)
				this.EmailAddress = new EmailAddress(messageParticipant.EmailAddress);

			if (copyKeys && messageParticipant.CommunityContactKey != null)
				this._communityContactKey = new EntityKey(messageParticipant.CommunityContactKey);

			if (copyKeys && messageParticipant.LocalContactKey != null)
				this._localContactKey = new EntityKey(messageParticipant.LocalContactKey);
		}
		#endregion

		#region Static

		/// <summary>
		/// Returns true when either participant, its email address or its address text is missing,
		/// so two participants with no address count as different. Otherwise the addresses are
		/// compared with case-sensitive ordinal equality. The same address written in different
		/// case therefore counts as not equal, unlike the case-insensitive match in
		/// Message.ReceivedViaBcc.
		/// </summary>
		public static bool NotEqual(MessageParticipant messageParticipant1, MessageParticipant messageParticipant2)
		{
			if (messageParticipant1 == null)
				return true;
			if (messageParticipant2 == null)
				return true;
			if (messageParticipant1.EmailAddress == null)
				return true;
			if (messageParticipant2.EmailAddress == null)
				return true;
			if (string.IsNullOrEmpty(messageParticipant1.EmailAddress.Address))
				return true;
			if (string.IsNullOrEmpty(messageParticipant2.EmailAddress.Address))
				return true;
			return (messageParticipant1.EmailAddress.Address != messageParticipant2.EmailAddress.Address);
		}

		#endregion
	}
}
