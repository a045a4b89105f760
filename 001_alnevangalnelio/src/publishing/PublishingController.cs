/*
 * Sends a publishing request to the platform as a command. PublishingRequestLoader serializes the
 * request to XML, which is encoded into a single PublishRequest parameter. A CommandController
 * that shares this controller's settings and state then executes the command, and the outcome goes
 * to processResult together with the caller's handler.
 */
using System.Xml.Linq;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;
using alnevan.galnelio.publishing.loader;

namespace alnevan.galnelio.publishing
{
    public class PublishingController : ControllerBase
    {
        public PublishingController(ControllerSettings settings, ControllerState controllerState) : base(settings, controllerState)
        {

        }

        public void Publish(PublishingRequest publishingRequest, ResultHandler resultHandler)
        {
            Command cmd = new Command(PlatformFeature.Publishing, PublishingCommand.Publish);

            PublishingRequestLoader publishingRequestLoader = new PublishingRequestLoader();
            XElement publishingRequestXml = publishingRequestLoader.CreateXml(publishingRequest);
            cmd.AddParameter("PublishRequest", publishingRequestXml.ToString().XmlEncode());

            CommandController controller = new CommandController(Settings, State);
            // resultHandler is reached only through processResult inside this callback, never
            // directly from Publish.
            controller.ExecuteCommand(cmd, delegate(ExecuteResult executeResult)
            {
                processResult(executeResult, resultHandler);
            });
        }
    }
}
