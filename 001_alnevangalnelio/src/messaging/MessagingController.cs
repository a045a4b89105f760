/*
 * Answers two questions about a message participant and delivers each answer as a DataResult to a
 * handler supplied by the caller. One question is which contacts lack an email address; the other
 * is which entity set a group participant expands to. Local cases are answered at once. Group
 * cases serialize the participant with MessageParticipantLoader and send it as an XML-encoded
 * command parameter through a CommandController built from this controller's settings and state.
 * The reply XML is then parsed inside the callback. Every branch of PerformNoEmailCheck passes its
 * result to processDataResult.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.contact;
using alnevan.galnelio.contact.loader;
using alnevan.galnelio.controller;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.messaging.loader;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.messaging
{
	/// <summary>
	/// Provides functionality for sending messages
	/// </summary>
	public class MessagingController : ControllerBase
	{
		// life cycle

		public MessagingController(ControllerSettings controllerSettings, ControllerState state)
			: base(controllerSettings, state)
		{ }

		/// <summary>
		/// Gets a list of Contacts that are not associated with an email address.
		/// </summary>
		public void PerformNoEmailCheck(MessageParticipant messageParticipant, DataResultHandler<List<Contact>> dataResultHandler)
		{
			List<Contact> noEmails;
			DataResult<List<Contact>> dataResult = new DataResult<List<Contact>>();

			// A participant that already has an email address needs no check, so the handler gets
			// a result whose Result is never set.
			if(messageParticipant.EmailAddress != null)
			{
				processDataResult(dataResult, dataResultHandler);
			}
			else if(messageParticipant.ParticipantType == MessageParticipantType.LocalContact)
			{
				dataResult = new DataResult<List<Contact>>();

				// A local contact without an email is itself the only contact to report, so it is
				// rebuilt from its key and label.
				noEmails =
					new List<Contact>()
						{new Contact() {Key = messageParticipant.LocalContactKey, ShortLabel = messageParticipant.Label}};

				dataResult.Result = noEmails;
				processDataResult(dataResult, dataResultHandler);
			}
			else if(messageParticipant.ParticipantType == MessageParticipantType.Group)
			{
				Command checkForEmailAddressesCommand = new Command(PlatformFeature.Message, MessageCommand.PerformNoEmailCheck);
				XElement messageParticipantXml = new MessageParticipantLoader().CreateXml(messageParticipant);
				// The serialized participant is XML-encoded so that it can be sent as a plain
				// string parameter.
				checkForEmailAddressesCommand.AddParameter("MessageParticipantXml", messageParticipantXml.ToString().XmlEncode());

				CommandController commandController = new CommandController(Settings, State);
				commandController.ExecuteCommand(checkForEmailAddressesCommand, new ExecuteResultHandler(executeResult =>
				{
					dataResult = new DataResult<List<Contact>>(executeResult);

					if(dataResult.CompletedWithoutErrors)
					{
						// A successful reply that has no Contacts element leaves Result unset
						// rather than setting an empty list.
						XElement resultXml = executeResult.ResultXml.Element("Contacts");
						if(resultXml != null)
						{
							ContactLoader contactLoader = new ContactLoader(null);
							dataResult.Result = contactLoader.CreateListFromXml(resultXml).ToList();
						}
					}
					processDataResult(dataResult, dataResultHandler);
				}));
			}
			else
			{
				// Any other participant type without an address gets a result with nothing set.
				processDataResult(dataResult, dataResultHandler);
			}
		}

		/// <summary>
		/// This command returns a hydrated entity for specified MessageParticipant.
		/// 
		/// It is only used in cases where the MessageParticipant contains multiple email addresses (as with a role).
		/// As a MessageParticipant can only hold one there must be a way of retrieving the others.
		/// </summary>
		public void ExpandMessageParticipantGroup(MessageParticipant messageParticipant, DataResultHandler<EntitySet> dataResultHandler)
		{
			DataResult<EntitySet> dataResult = new DataResult<EntitySet>();

			if(messageParticipant.ParticipantType == MessageParticipantType.Group)
			{
				// This path sends the same XML-encoded participant parameter as
				// PerformNoEmailCheck, but with the ExpandGroup operation.
				Command commandExpandMpGroup = new Command(PlatformFeature.Message, MessageCommand.ExpandGroup);
				XElement messageParticipantXml = new MessageParticipantLoader().CreateXml(messageParticipant);
				commandExpandMpGroup.AddParameter("MessageParticipantXml", messageParticipantXml.ToString().XmlEncode());

				CommandController commandController = new CommandController(Settings, State);
				commandController.ExecuteCommand(commandExpandMpGroup, new ExecuteResultHandler(executeResult =>
				{
					// The result is rebuilt from the command's outcome, and the EntitySet element
					// is read only when the command completed without errors.
					dataResult = new DataResult<EntitySet>(executeResult);

					if(dataResult.CompletedWithoutErrors)
					{
						XElement resultXml = executeResult.ResultXml.Element("EntitySet");
						if(resultXml != null)
						{
							EntitySetLoader entitySetLoader = new EntitySetLoader(null);
							dataResult.Result = entitySetLoader.CreateFromXml(resultXml);
						}
					}
					processDataResult(dataResult, dataResultHandler);
				}));
			}
		}
	}
}
