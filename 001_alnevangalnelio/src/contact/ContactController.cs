/*
 * Wraps the platform's contact commands as asynchronous calls. Each public method builds a Command
 * for PlatformFeature.Contact, adds its parameters, and runs it through a new CommandController
 * made from the controller's Settings and State. The callback wraps the ExecuteResult in a
 * DataResult. Only when that completed without errors does it read the expected element from
 * ResultXml and convert it with ContactLoader or EntitySetLoader. Most methods then pass the
 * result through processDataResult, which attaches State, runs the error handlers for a failed
 * result unless they are suppressed, and calls the caller's handler; GetCurrentDomainContacts
 * calls its handler directly instead.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.command;
using alnevan.galnelio.contact.loader;
using alnevan.galnelio.controller;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.contact
{

	public class ContactController : ControllerBase
	{
		public ContactController(ControllerSettings settings, ControllerState controllerState) : base(settings, controllerState)
		{
		}

		public void GetCurrentDomainContacts(DataResultHandler<IEnumerable<Contact>> dataResultHandler)
		{

			Command command = new Command(PlatformFeature.Contact, ContactCommand.GetCurrentDomainContacts);
			CommandController commandController = new CommandController(Settings, State);
			commandController.ExecuteCommand(command,	delegate(ExecuteResult executeResult)
				{
					DataResult<IEnumerable<Contact>> contactResult = new DataResult<IEnumerable<Contact>>(executeResult);
					if (contactResult.CompletedWithoutErrors)
					{
                        XElement resultXml = executeResult.ResultXml.Element(Element.Contacts);
						// ToList copies the loader's sequence into a List before the handler sees
						// it.
						contactResult.Result = new ContactLoader(null).CreateListFromXml(resultXml).ToList();
					}

					// Called directly rather than through processDataResult, so State is not
					// attached to the result and a failure reaches neither Settings.ErrorHandler
					// nor the default handler.
					dataResultHandler(contactResult);
				});
		}

		public void AddContact(alnevan.galnelio.contact.Contact contact, 
			bool sendInvite, 
			string projectName, 
			DataResultHandler<alnevan.galnelio.contact.Contact> dataResultHandler)
        {
			Command command = new Command(PlatformFeature.Contact, ContactCommand.AddContact);
            // The contact is serialized with ContactLoader, and its XML text is XML-encoded so
            // that it travels as a single string parameter rather than as nested markup.
            XElement contactXml = new ContactLoader(null).CreateXml(contact);
            command.AddParameter("Contact", StringHelper.XmlEncode(contactXml.ToString()));
			command.AddParameter("SendInvite", sendInvite);
			command.AddParameter("ProjectName", projectName);

			CommandController commandController = new CommandController(Settings, State);
			commandController.ExecuteCommand(command, delegate (ExecuteResult executeResult)
			{
				DataResult<alnevan.galnelio.contact.Contact> contactResult = new DataResult<alnevan.galnelio.contact.Contact>(executeResult);
				if (contactResult.CompletedWithoutErrors)
				{
                    XElement contactElement = executeResult.ResultXml.Element(Element.Contact);
					// A successful reply without a Contact element leaves Result unset; the
					// handler is still called through processDataResult.
					if(contactElement != null)
					{
                        alnevan.galnelio.contact.Contact resultContact = new ContactLoader(null).CreateFromXml(contactElement);
                        contactResult.Result = resultContact;
					}
				}

				processDataResult(contactResult, dataResultHandler);
			});

		}

		public void AddContactFromCommunity( EntityKey communityContactKey, DataResultHandler<alnevan.galnelio.contact.Contact> dataResultHandler)
		{
			Command command = new Command(PlatformFeature.Contact, ContactCommand.AddContactFromCommunity);
			// Only the key's string form is sent, XML-encoded the same way as the contact XML in
			// AddContact.
			command.AddParameter("CommunityKey", StringHelper.XmlEncode(communityContactKey.ToString()));

			CommandController commandController = new CommandController(Settings, State);
			commandController.ExecuteCommand(command, delegate (ExecuteResult executeResult)
			{
				DataResult<alnevan.galnelio.contact.Contact> contactResult = new DataResult<alnevan.galnelio.contact.Contact>(executeResult);
				if (contactResult.CompletedWithoutErrors)
				{
					XElement contactElement = executeResult.ResultXml.Element(Element.Contact);
					if (contactElement != null)
					{
						alnevan.galnelio.contact.Contact resultContact = new ContactLoader(null).CreateFromXml(contactElement);
						contactResult.Result = resultContact;
					}
				}

				processDataResult(contactResult, dataResultHandler);
			});

		}

		public void ResolveContactByEmailAddress(string emailAddress, DataResultHandler<EntitySet> dataResultHandler)
		{

			Command command = new Command(PlatformFeature.Contact, ContactCommand.ResolveContactsByEmailAddress);
			command.AddParameter("EmailAddress", emailAddress);

			CommandController commandController = new CommandController(Settings, State);
			commandController.ExecuteCommand(command,
				delegate (ExecuteResult executeResult)
				{
					DataResult<EntitySet> contactResult = new DataResult<EntitySet>(executeResult);
					if (contactResult.CompletedWithoutErrors)
					{
						XElement entitySetXml = executeResult.ResultXml.Element(Element.EntitySet);
						if (entitySetXml != null)
						{
							EntitySet entities = new EntitySetLoader(null).CreateFromXml(entitySetXml);
							// An EntitySet with no entities is treated like a missing one: Result
							// stays unset rather than holding an empty set, so callers cannot tell
							// the two apart.
							if (entities.Entities.Count > 0)
							{
								contactResult.Result = entities;
							}
						}
					}

					processDataResult(contactResult, dataResultHandler);
				});
		}

		/// <summary>
		/// Handles the reply like ResolveContactByEmailAddress but sends no parameters; a missing
		/// or empty EntitySet leaves Result unset.
		/// </summary>
		public void GetContactForLoggedUser(DataResultHandler<EntitySet> dataResultHandler)
		{
			Command command = new Command(PlatformFeature.Contact, ContactCommand.LoggedUserContact);

			CommandController commandController = new CommandController(Settings, State);
			commandController.ExecuteCommand(command,
				delegate (ExecuteResult executeResult)
				{
					DataResult<EntitySet> contactResult = new DataResult<EntitySet>(executeResult);
					if (contactResult.CompletedWithoutErrors)
					{
						XElement entitySetXml = executeResult.ResultXml.Element(Element.EntitySet);
						if (entitySetXml != null)
						{
							EntitySet entities = new EntitySetLoader(null).CreateFromXml(entitySetXml);
							if (entities.Entities.Count > 0)
							{
								contactResult.Result = entities;
							}
						}
					}

					processDataResult(contactResult, dataResultHandler);
				});
		}

	}
}
