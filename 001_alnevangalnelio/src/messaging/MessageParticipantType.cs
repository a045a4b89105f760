using System;
using System.Linq;

namespace alnevan.galnelio.messaging
{
	/// <summary>
	/// Type of message participant.
	/// </summary>
	public enum MessageParticipantType
	{
		/// <summary>
        /// Indicates a contact represented by an entry in the Contacts matrix.
		/// </summary>
		LocalContact = 0,

		/// <summary>
        /// Indicates another local application user, but their information is available in the community.
        /// 
        /// Not implemented.
		/// </summary>
		CommunityContact,

        /// <summary>
        /// Indicates an email address entered directly into the message.
        /// 
        /// Not implemented.
        /// </summary>
        EmailAddress,

        /// <summary>
        /// Group members of the specified group at the time of sending.
        /// </summary>
        Group,

        /// <summary>
        /// All people in a particular partition.
        /// </summary>
        Partition,

        /// <summary>
        /// Indicates an linked to another account into Contacts matrix.
        /// 
        /// Hub expects that the contact entity descends from _ExternalContact defId.
        /// The Portal expects that contact entity filter uses Contact-ExternalContact externaldef.
        /// </summary>
        ExternalContact
	}
}
