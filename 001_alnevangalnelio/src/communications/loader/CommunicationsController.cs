/*
 * Sends a message in four steps. CommunicationsLoader serializes it to XML, and that text is
 * XML-encoded into the single CommunicationsXml parameter of a Menu Send command.
 * CommandController then runs the command with this controller's settings and state, and
 * processResult passes the outcome to the caller's handler.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.communications.loader
{
    public class CommunicationsController : ControllerBase
    {
        public CommunicationsController(ControllerSettings controllerSettings, ControllerState state):base(controllerSettings, state)
        {

        }

        public void SendCommunications(Communications communications, ResultHandler resultHandler)
        {
            var command = new Command(PlatformFeature.Menu, CommunicationsCommand.Send);
            var communicationsXml = new CommunicationsLoader().CreateXml(communications);
            // Encoding escapes the markup so the whole document travels as one plain parameter
            // string.
            command.AddParameter("CommunicationsXml", StringHelper.XmlEncode(communicationsXml.ToString()));

            CommandController commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult executeResult)
            {
                processResult(executeResult, resultHandler);
            });
        }
    }
}
