//-------------------------------------------------------------------------------
// ResendInvitationEvent
//
// This file defines an event that is used to resend the Partition Invitation associated with an Invitied Domain User.
//-------------------------------------------------------------------------------

using alnevan.galnelio.onboarding;
using alnevan.galnelio.property;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.onboarding
{
    /// \class ResendInvitationEvent
    /// \brief Defines an ResendInvitationEvent class.
    ///
    /// The purpose of the ResendInvitationEvent is to _resend_ a partition invitation notification or system generated
    /// email to a user that has received a partition invitation notification or temporary login email
    /// to partiticapte in a partition:
    ///
    /// 1. This event can be sent with an HubAction.Started to the HubServer where the AutoGenerateEmailPassword setting must be set to true in hubserver.ini
    ///
    /// @ingroup AlnevanOnboarding
    /// @{
    public class ResendInvitationEvent : HubEvent<ResendInvitationEvent>
    {
        #region members

        protected PartitionInvitationTemplate _partitionInvitationTemplate;

        #endregion //members

        #region constructors
        /// \fn ResendInvitationEvent()
        /// \brief Default constructor.
        ///
        public ResendInvitationEvent() : base("ResendInvitationEvent") { }

        /// \fn ResendInvitationEvent(HubPath hubPath)
        /// \brief Convience constructor that uses the provided object to initializing Entities
        /// collection.
        ///
        /// \param hubPath HubPath object
        [ExcludeFromCodeCoverage]
        public ResendInvitationEvent(HubPath hubPath) : base("ResendInvitationEvent", hubPath) { }

        /// \fn ResendInvitationEvent(PropertyCollection properties)
        /// \brief Convience constructor that uses the provided object to initialize members.
        ///
        /// \param properties PropertyCollection object
        public ResendInvitationEvent(PropertyCollection properties) : base(properties) { }
        #endregion //constructors

        #region properties

        /// \fn string EventName
        /// \brief EventName property. Overrides HubEvent.EventName
        /// \return String value of EventName property.
        public override string EventName
        { get { return "ResendInvitationEvent".Replace("Event", string.Empty); } }

        #endregion //properties

        #region Methods

        /// \fn GetEventLabel()
        /// \brief Overload of HubEvent.GetEventLabel().
        ///
        /// \return String.Empty
        public override string GetEventLabel()
        {
            return string.Empty;
        }

        #region Summary

        /// \fn long DomainUserId()
        /// \brief Gets DomainUserId value.
        ///
        /// \return Partition User ID in long value.
        ///
        public long DomainUserId()
        {
            // Reads 0 when absent. The key text must match the one used by the setter below.
            return Properties.LongOrDefault("DomainUserId", 0).GetValueOrDefault();
        }

        /// \fn ResendInvitationEvent DomainUserId()
        /// \brief Sets DomainUserId value.
        ///
        /// \param domainUserId Long value of Domain User ID.
        ///
        /// \return _this_ for chaining.
        ///
        public ResendInvitationEvent DomainUserId(long domainUserId)
        {
            // Same literal key as the getter. Changing one without the other breaks the round
            // trip.
            Properties.Long("DomainUserId", domainUserId);

            return this;
        }

		/// \fn string EmailAddress()
		/// \brief Gets EmailAddress value.
		///
		/// \return Email address of user.
		///
		public string EmailAddress()
		{
			// Reads the value under the same "EmailAddress" key the setter writes.
			return Properties.String("EmailAddress");
		}

        /// \fn ResendInvitationEvent EmailAddress()
        /// \brief Sets EmailAddress value.
        ///
        /// \param emailAddress Email address of users.
        ///
        /// \return _this_ for chaining.
        ///
        public ResendInvitationEvent EmailAddress(string emailAddress)
        {
            // Stores the address under "EmailAddress", where the getter above reads it back.
            Properties.String("EmailAddress", emailAddress);

            return this;
        }
        #endregion Summary

        #endregion //methods
    } //end ResendInvitationEvent class
    /// @} end AlnevanOnboarding group.
} // namespace alnevan.galnelio.hub.onboarding
