using alnevan.galnelio.command;
using alnevan.galnelio.controller;
using alnevan.galnelio.service.execute;

namespace alnevan.galnelio.file
{
	/// <summary>
	/// Provides methods for accessing domain user files.
	/// </summary>
	public class DomainUserFileController : ControllerBase
	{
		/// <summary>
		/// Constructs a controller instance for performing actions in a server process context.
		/// </summary>
		/// <param name="settings">Server configuration settings.</param>
		/// <param name="controllerState">State information shared by all controllers in the server process context.</param>
		public DomainUserFileController( ControllerSettings settings, ControllerState controllerState ) : base ( settings, controllerState )
		{
		}

		/// <summary>
		/// Gets the information associated with a domain user file.
		/// </summary>
		/// <param name="fileLink">Identifies the domain user file.</param>
		/// <param name="resultHandler">A handler for receiving the result from the <see cref="DomainUserFileController.GetUserFile( string, ExecuteResultHandler )"/> method.</param>
		public void GetUserFile( string fileLink, ExecuteResultHandler resultHandler )
		{
			// PlatformFeature is namespace-qualified because alnevan.galnelio.common is not imported in
			// this file.
			Command command = new Command( common.PlatformFeature.DomainUserFile, DomainFileCommand.GetUserFile );
			command.AddParameter( "FileLink", fileLink );

			CommandController commandController = new CommandController( Settings, State );
			// No parsing happens here; the raw execute result goes to processExecuteResult on
			// every completion.
			commandController.ExecuteCommand( command, ( ExecuteResult commandResult ) =>
			{
				this.processExecuteResult( commandResult, resultHandler );
			} );
		}
	}
}
