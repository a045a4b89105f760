/*
 * Sends navigation requests to the server as commands and turns the replies into typed results.
 * Each method serializes its request with a loader into an XML command parameter. It then runs the
 * command through a new CommandController that shares this controller's Settings and State. In the
 * callback it wraps the ExecuteResult in a DataResult, parses the named result element with the
 * matching result loader, and passes both to processDataResult.
 */
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.command;
using alnevan.galnelio.controller;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.navigation.loader;
using alnevan.galnelio.service.execute;

namespace alnevan.galnelio.navigation
{
    public class NavigationController : ControllerBase
    {
        public NavigationController(ControllerSettings settings, ControllerState controllerState) : base(settings,controllerState) { }

        /// <summary>
        /// Asks the server where an entity lives. The handler is always called; Result is set only
        /// on success when the reply holds a NavigationPathResult element.
        /// </summary>
        public void GetNavigationPath(NavigationPathRequest navigationPathRequest, DataResultHandler<NavigationPathResult> resultHandler)
        {
            // The parameter name matches the loader's default root element name,
            // NavigationPathRequest.
            Command command = new Command(PlatformFeature.Navigation, NavigationCommand.GetNavigationPath);
            command.AddParameter("NavigationPathRequest", new NavigationPathRequestLoader<NavigationPathRequest>().CreateXml(navigationPathRequest));
            CommandController commandController = new CommandController(base.Settings, State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult executeResult)
			{
                DataResult<NavigationPathResult> dataResult = new DataResult<NavigationPathResult>(executeResult);
				if (dataResult.CompletedWithoutErrors)
				{
					// Element looks only at direct children of ResultXml, so a result element
					// nested deeper is not found and Result stays unset.
					XElement xelement = executeResult.ResultXml.Element("NavigationPathResult");
					if (xelement != null)
					{
                        NavigationPathResultLoader navigationPathResultLoader = new NavigationPathResultLoader();
						dataResult.Result = navigationPathResultLoader.CreateFromXml(xelement);
					}
				}

				processDataResult(dataResult, resultHandler);
			});
        }

        /// <summary>
        /// Resolves a link on the server. As with GetNavigationPath, the handler is always called,
        /// and an error or a missing result element leaves Result unset.
        /// </summary>
        public void ResolveNavigateLink(NavigationLinkRequest navigationLinkRequest, DataResultHandler<NavigationLinkResult> resultHandler)
        {
            // The command id is GetNavigationLink; the rest of the flow mirrors GetNavigationPath.
            Command command = new Command(PlatformFeature.Navigation, NavigationCommand.GetNavigationLink);
            command.AddParameter("NavigationLinkRequest", new NavigationLinkRequestLoader<NavigationLinkRequest>().CreateXml(navigationLinkRequest));
            CommandController commandController = new CommandController(base.Settings, State);
            commandController.ExecuteCommand(command, delegate(ExecuteResult executeResult)
			{
                DataResult<NavigationLinkResult> dataResult = new DataResult<NavigationLinkResult>(executeResult);
				if (dataResult.CompletedWithoutErrors)
				{
					// Same direct-child lookup; the loader used here reads the request fields plus
					// Link from this element.
					XElement xelement = executeResult.ResultXml.Element("NavigationLinkResult");
					if (xelement != null)
					{
                        NavigationLinkResultLoader navigationLinkResultLoader = new NavigationLinkResultLoader();
						dataResult.Result = navigationLinkResultLoader.CreateFromXml(xelement);
					}
				}

				processDataResult(dataResult, resultHandler);
			});
        }
    }
}
