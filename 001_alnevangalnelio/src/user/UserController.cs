/*
 * Runs user-related commands through the command layer. Each method builds a named Command, adds
 * its parameters and passes it to a new CommandController created from this controller's Settings
 * and State. The caller's ExecuteResultHandler goes straight to ExecuteCommand, so results only
 * arrive there. None of the methods return a value or keep anything between calls.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.company;
using alnevan.galnelio.controller;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.service.execute;

namespace alnevan.galnelio.user
{
    public class UserController : ControllerBase
	{
        public UserController(ControllerSettings settings, ControllerState controllerState) : base(settings, controllerState)
        {
        }

        /// <summary>
        /// Only the domain user id is added as a parameter to the remove command.
        /// </summary>
        public void RemoveUser(long domainUserId, ExecuteResultHandler resultHandler)
        {
            var command = new Command() { CommandName = "DomainUser.RemoveUser" };
            command.AddParameter("DomainUserId", domainUserId);
            // A fresh CommandController is made on each call; nothing is cached on this instance.
            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, resultHandler);
        }
        
        public void InviteUser(EntityKey contactKey, long profileDomainUserContactId, bool assignLicense, long licenseBatchId, ExecuteResultHandler resultHandler)
        {
            var command = new Command() { CommandName = "DomainUser.InviteUser" };
            // The entity key is sent in its string form, while the id, flag and batch id are added
            // as their own types.
            command.AddParameter("ContactKey", contactKey.ToString());
            command.AddParameter("ProfileDomainUserContactId", profileDomainUserContactId);
            command.AddParameter("AssignLicense", assignLicense);
            command.AddParameter("LicenseBatchId", licenseBatchId);
            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, resultHandler);
        }

        /// <summary>
        /// This function executes the replace preference data command. This sets the
        /// preference data for a user for a given application.
        /// </summary>
        /// <param name="domainDataUserPrefXml">The domain user preference XML.</param>
        /// <param name="appName">Name of the application.</param>
        /// <param name="resultHandler">The result handler.</param>
        public void ReplaceUserPreferenceData(string domainDataUserPrefXml, string appName, ExecuteResultHandler resultHandler)
        {
            // The controller is created before the command here; the order makes no difference,
            // because nothing runs until ExecuteCommand is called.
            var commandController = new CommandController(Settings, State);
            Command command = new Command();
            command.CommandName = "DomainData.ReplaceUserPreferenceData";
            command.AddParameter("DomainDataUserPreference", domainDataUserPrefXml);
            command.AddParameter("AppName", appName);
            commandController.ExecuteCommand(command, resultHandler);
        }
    }
}
