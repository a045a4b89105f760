/*
 * Sends one command that saves the last-used domain profile for a domain. The command is routed to
 * the Domain service, and the outcome reaches the caller's ResultHandler through the base class's
 * processResult.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;

namespace alnevan.galnelio.domain
{
    public class DomainProfileController : ControllerBase
    {
        public DomainProfileController(ControllerSettings settings, ControllerState controllerState) : base(settings,
            controllerState)
        {
        }

        public void SaveLastDomainProfileForDomain(DomainProfileKey domainProfileKey, ResultHandler resultHandler)
        {
            var command = new Command("DomainProfile.SaveLastDomainProfileForDomain")
            {
                ServiceType = ServiceType.Domain
            };
            // The key is sent in its ToString form,
            // domainKey|domainContactEntityId|communityContactEntityId. The string constructor of
            // DomainProfileKey parses that form back.
            command.AddParameter("DomainProfileKey", domainProfileKey.ToString());

            var controller = new CommandController(Settings, State);
            controller.ExecuteCommand(command, executeResult => { processResult(executeResult, resultHandler); });
        }
    }
}
