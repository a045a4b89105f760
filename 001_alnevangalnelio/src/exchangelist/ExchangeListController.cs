/*
 * Fetches the exchange views for one entity and returns them as file items. GetExchangeViews sends
 * an ExchangeList command carrying the entity id through a CommandController that shares this
 * controller's settings and state. In the callback it wraps the execution result, parses any Files
 * element into FileItems, and passes the outcome on through processDataResult.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.file;
using alnevan.galnelio.file.loader;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.exchangelist
{
	/// <summary>
	/// Controller for Platform Exchange List
	/// </summary>
	public class ExchangeListController : ControllerBase
	{
		#region Constructors (1) 

		/// <summary>
		/// Constructor for ExchangeList List controller
		/// </summary>
		/// <param name="settings">Controller settings </param>
		/// <param name="controllerState">Controller state data</param>
		public ExchangeListController(ControllerSettings settings, ControllerState controllerState)
			: base(settings, controllerState)
		{ }

		#endregion Constructors 

		/// <summary>
		/// Get the exchange files for an entity
		/// </summary>
		public void GetExchangeViews(long entityId, DataResultHandler<List<FileItem>> resultHandler)
		{
			var serviceCommand = new Command(PlatformFeature.ExchangeList, ExchangeListCommand.GetExchangeEntityViews);
			serviceCommand.AddParameter("EntityId", entityId);

			var commandController = new CommandController(Settings, State);
			// The result arrives through this callback, so callers must wait for resultHandler
			// rather than use the method's return.
			commandController.ExecuteCommand(serviceCommand, executeResult =>
			{
				var dataResult = new DataResult<List<FileItem>>(executeResult);

				if (dataResult.CompletedWithoutErrors)
				{
					var fileLoader = new FileItemLoader(Settings.Session);
					// Parsing only happens when a Files element exists; otherwise Result stays
					// unset.
					var filesResult = executeResult.ResultXml.Element(FileItemXml.Files);
					if (filesResult != null)
					{
						dataResult.Result = fileLoader.CreateListFromXml(filesResult).ToList();
					}
				}

				// This runs on every path, including errors, so the handler is always called.
				processDataResult(dataResult, resultHandler);
			});
		}
	}
}
