//-------------------------------------------------------------------------------
// RemoveInvitationTemplateEvent
//
// This file defines an event that is used to remove partition invitation template
// for the specified ID
//-------------------------------------------------------------------------------

using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.onboarding
{
	/// \class RemoveInvitationTemplateEvent
	/// \brief Defines an RemoveInvitationTemplateEvent class.
	///
	/// The purpose of the RemoveInvitationTemplateEvent is to remove partition invitation template for the specified ID.
	///
	/// @ingroup AlnevanOnboarding
	/// @{
	public class RemoveInvitationTemplateEvent : HubEvent<RemoveInvitationTemplateEvent>
	{
		#region Members

		/// <summary>
		/// Property keys for serialization. Changing a value breaks compatibility with events
		/// already written.
		/// </summary>
		private static class Names
		{
			public const string RemoveInvitationTemplateEvent = "RemoveInvitationTemplateEvent";
			public const string Id = "Id";
			public const string PartitionId = "PartitionId";
			public const string RemoveResult = "RemoveResult";
		};
		#endregion Members

		#region Constructors

		/// \fn RemoveInvitationTemplateEvent()
		/// \brief Default constructor.
		///
		public RemoveInvitationTemplateEvent() : base(Names.RemoveInvitationTemplateEvent)
		{
		}

		/// \fn RemoveInvitationTemplateEvent(HubPath hubPath)
		/// \brief Convience constructor that uses the provided object to initializing Entities
		/// collection.
		///
		/// \param hubPath HubPath object
		public RemoveInvitationTemplateEvent(HubPath hubPath) : base(Names.RemoveInvitationTemplateEvent, hubPath)
		{
		}

		/// \fn RemoveInvitationTemplateEvent(PropertyCollection properties)
		/// \brief Convience constructor that uses the provided object to initialize members.
		///
		/// \param properties PropertyCollection object
		public RemoveInvitationTemplateEvent(PropertyCollection properties) : base(properties)
		{
		}

		#endregion Constructors

		#region Properties

		/// \fn string EventName
		/// \brief EventName property. Overrides HubEvent.EventName
		/// \return String value of EventName property.
		public override string EventName
		{
			// Yields "RemoveInvitationTemplate".
			get { return Names.RemoveInvitationTemplateEvent.Replace("Event", string.Empty); }
		}

		#endregion Properties

		#region Methods

		/// \fn GetEventLabel()
		/// \brief Overload of HubEvent.GetEventLabel().
		///
		/// \return String.Empty
		public override string GetEventLabel()
		{
			return string.Empty;
		}

		/// \fn long Id()
		/// \brief Gets PartitionInvitationTemplateID value.
		///
		/// \return PartitionInvitationTemplateID in long value.
		public long Id()
		{
			// Reads 0 when no Id was set, so 0 cannot be told apart from a missing Id.
			return Properties.LongOrDefault(Names.Id, 0).GetValueOrDefault();
		}

		/// \fn RemoveInvitationTemplateEvent Id()
		/// \brief Sets PartitionInvitationTemplateID value.
		///
		///	\param id Long value of PartitionInvitationTemplateID.
		///
		/// \return _this_ for chaining.
		public RemoveInvitationTemplateEvent Id(long id)
		{
			Properties.Long(Names.Id, id);

			return this;
		}

		/// \fn bool RemoveResult()
		/// \brief Gets RemoveResult.
		///
		/// \return true if the template was successfully removed; false otherwise.
		public bool RemoveResult()
		{
			// Reads false when the result is absent, the same as a failed removal.
			return Properties.BoolOrDefault(Names.RemoveResult, false).GetValueOrDefault();
		}

		/// \fn RemoveInvitationTemplateEvent RemoveResult()
		/// \brief Sets RemoveResult value.
		///
		///	\param removeResult Boolean value indicating whether the template was successfully removed.
		///
		/// \return _this_ for chaining.
		public RemoveInvitationTemplateEvent RemoveResult(bool removeResult)
		{
			// Set on the reply to report whether the template was removed.
			Properties.Bool(Names.RemoveResult, removeResult);

			return this;
		}
		#endregion Methods
	}
	/// @} end AlnevanOnboarding group.
}
