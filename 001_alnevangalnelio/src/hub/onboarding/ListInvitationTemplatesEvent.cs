//-------------------------------------------------------------------------------
// ListInvitationTemplatesEvent
//
// This file defines an event that is used to ask the Hub for list of partition invitation templates
// for the specified partition ID
//-------------------------------------------------------------------------------

using alnevan.galnelio.onboarding;
using alnevan.galnelio.property;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.hub.onboarding
{
	/// \class ListInvitationTemplatesEvent
	/// \brief Defines an ListInvitationTemplatesEvent class.
	///
	/// The purpose of the ListInvitationTemplatesEvent is to get partition invitation templates for the specified partition ID.
	///
	/// @ingroup AlnevanOnboarding
	/// @{
	public class ListInvitationTemplatesEvent : HubEvent<ListInvitationTemplatesEvent>
	{
		#region Members
		/// <summary>
		/// Property keys under which this event is serialized. Renaming a value breaks
		/// compatibility with events already written using the old key.
		/// </summary>
		private static class Names
		{
			public const string ListInvitationTemplatesEvent = "ListInvitationTemplatesEvent";
			public const string ParitionId = "ParitionId";
			public const string PartitionInvitationTemplates = "PartitionInvitationTemplates";
			public const string RestrictByPermittedGroup = "RestrictByPermittedGroup";
		};

		/// <summary>
		/// Stays null until a template is added or the properties carry a template collection.
		/// </summary>
		private PartitionInvitationTemplateCollection _partitionInvitationTemplates;

		#endregion Members

		#region Constructors

		/// \fn ListInvitationTemplatesEvent()
		/// \brief Default constructor.
		///
		public ListInvitationTemplatesEvent() : base(Names.ListInvitationTemplatesEvent)
		{
		}

		/// \fn ListInvitationTemplatesEvent(HubPath hubPath)
		/// \brief Convience constructor that uses the provided object to initializing Entities
		/// collection.
		///
		/// \param hubPath HubPath object
		public ListInvitationTemplatesEvent(HubPath hubPath) : base(Names.ListInvitationTemplatesEvent, hubPath)
		{
		}

		/// \fn ListInvitationTemplatesEvent(PropertyCollection properties)
		/// \brief Convience constructor that uses the provided object to initialize members.
		///
		/// \param properties PropertyCollection object
		public ListInvitationTemplatesEvent(PropertyCollection properties) : base(properties)
		{
		}

		#endregion Constructors

		#region Properties

		/// \fn string EventName
		/// \brief EventName property. Overrides HubEvent.EventName
		/// \return String value of EventName property.
		public override string EventName
		{
			// Strips every "Event" occurrence, giving "ListInvitationTemplates".
			get { return Names.ListInvitationTemplatesEvent.Replace("Event", string.Empty); }
		}

		#endregion Properties

		#region Methods

		/// \fn ListInvitationTemplatesEvent RestrictByPermittedGroup()
		/// \brief Gets RestrictByPermittedGroup value.
		///
		/// \return true if RestrictByPermittedGroup is set; false otherwise.
		public bool RestrictByPermittedGroup()
		{
			// Treated as false when the property is absent.
			return Properties.BoolOrDefault(Names.RestrictByPermittedGroup, false).GetValueOrDefault();
		}

		/// \fn ListInvitationTemplatesEvent RestrictByPermittedGroup()
		/// \brief Sets RestrictByPermittedGroup value.
		///
		///	\param restrictByPermittedGroup Boolean value indicating whether to restrict list of templates according to the logged in user.
		/// If this value is set to true , use logged in user's domain to get client guid. Only get the partition invitation templates for client ac that match this guid.
		///
		/// \return _this_ for chaining.
		public ListInvitationTemplatesEvent RestrictByPermittedGroup(bool restrictByPermittedGroup)
		{
			// When true, the list is limited to templates for the client matching the logged-in
			// user's domain.
			Properties.Bool(Names.RestrictByPermittedGroup, restrictByPermittedGroup);

			return this;
		}

		/// \fn IEnumerable<PartitionInvitationTemplate> PartitionInvitationTemplates()
		/// \brief Gets a silent _iterator_ for all the PartitionInvitationTemplate objects.
		///
		/// \return A _silent_ _iterator_ instance containing all the PartitionInvitationTemplates objects.
		public IEnumerable<PartitionInvitationTemplate> PartitionInvitationTemplates()
		{
			// Never returns null, so callers can iterate without checking.
			return _partitionInvitationTemplates ?? Enumerable.Empty<PartitionInvitationTemplate>();
		}
		/// \fn ListInvitationTemplatesEvent AddPartitionInvitationTemplate(PartitionInvitationTemplate partitionInvitationTemplate)
		/// \brief Adds PartitionInvitationTemplate object to Properties.
		///
		/// \param PartitionInvitationTemplate object.
		///
		/// \return _this_ for chaining.
		public ListInvitationTemplatesEvent AddPartitionInvitationTemplate(PartitionInvitationTemplate partitionInvitationTemplate)
		{
			// The collection is created lazily inside Properties on the first add, so it is
			// serialized together with the event.
			if (_partitionInvitationTemplates == null) _partitionInvitationTemplates = new PartitionInvitationTemplateCollection(Properties.New(Names.PartitionInvitationTemplates));

			_partitionInvitationTemplates.Add(partitionInvitationTemplate);

			return this;
		}
		#endregion Methods

		#region Misc

		/// \fn GetEventLabel()
		/// \brief Overload of HubEvent.GetEventLabel().
		///
		/// This method does nothing apart from returning string.Empty.
		///
		/// This method is needed, as HubEvent.GetEventLabel() is marked as abstract.
		///
		/// \return String.Empty
		public override string GetEventLabel()
		{
			return string.Empty;
		}

		/// \fn onPropertiesSet
		/// \brief Overridden to initialize partitionInvitationTemplates object.
		protected override void onPropertiesSet()
		{
			// The base class runs first so Properties is populated before the template collection
			// is read back from it.
			base.onPropertiesSet();

			var partitionInvitationTemplatesProperty = Properties.Properties(Names.PartitionInvitationTemplates);

			// When the property is absent, the existing field is left as it is.
			if (partitionInvitationTemplatesProperty != null)
				_partitionInvitationTemplates = new PartitionInvitationTemplateCollection(partitionInvitationTemplatesProperty);
		}
		#endregion Misc
	}
	/// @} end AlnevanOnboarding group.
}
