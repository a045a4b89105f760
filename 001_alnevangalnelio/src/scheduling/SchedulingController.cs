/*
 * Controller that requests one scheduled item, named by entity definition and id, to be run
 * through the command pipeline.
 */
namespace alnevan.galnelio.scheduling
{
	using alnevan.galnelio.common;
	using alnevan.galnelio.command;
	using alnevan.galnelio.controller;
	using alnevan.galnelio.service.execute;

	public class SchedulingController : ControllerBase
	{
		#region Constructor

		public SchedulingController(ControllerSettings settings, ControllerState controllerState)
			: base(settings, controllerState)
		{
		}

		#endregion
		/// <summary>
		/// Builds a Scheduling RunScheduledItem command with EntityDefName and EntityId, executes
		/// it on a CommandController sharing this controller's Settings and State, and in the
		/// callback wraps the raw result in a Result that processResult passes on with
		/// resultHandler.
		/// </summary>
		public void RunScheduledItem(
			string entityDefName,
			long entityId,
			ResultHandler resultHandler)
		{
			var command = new Command(PlatformFeature.Scheduling, SchedulingCommand.RunScheduledItem);
			command.AddParameter("EntityDefName", entityDefName);
			command.AddParameter("EntityId", entityId);
			var commandController = new CommandController(this.Settings, this.State);
			commandController.ExecuteCommand(command, (commandResult) =>
			{
				var result = new Result(commandResult);
				this.processResult(result, resultHandler);
			});
		}
	}
}
