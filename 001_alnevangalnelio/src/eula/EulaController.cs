/*
 * Sends an accepted EULA to the service as an AcceptEula command of the AppEula feature.
 * EulaAccepted turns the EULA into XML with EulaLoader and XML-encodes that text as the command's
 * Eula parameter. It then runs the command through a CommandController built from this
 * controller's settings and state, and passes the result with the caller's handler to
 * processResult.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.eula.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;
using alnevan.galnelio.service.execute;


namespace alnevan.galnelio.eula
{
	public class EulaController : ControllerBase
	{
		#region Constructors (1) 

		public EulaController(ControllerSettings settings, ControllerState controllerState)
			: base(settings, controllerState)
		{ }

		#endregion Constructors 

		#region Methods (1) 
		// Public Methods (1) 

		public void EulaAccepted(Eula acceptedEula, ResultHandler resultHandler)
		{
			//Construct command
			Command serviceCommand = new Command(PlatformFeature.AppEula, EulaCommand.AcceptEula);

			var eulaLoader = new EulaLoader();
			XElement el =  eulaLoader.CreateXml(acceptedEula);
			serviceCommand.AddParameter(EulaXml.Eula, el.ToString().XmlEncode());

			CommandController commandController = new CommandController(this.Settings, this.State);
			commandController.ExecuteCommand(serviceCommand, executeResult => processResult(executeResult, resultHandler));
		}

		#endregion Methods 
	}
}
