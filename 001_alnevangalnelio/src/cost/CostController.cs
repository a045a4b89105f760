/*
 * Sends a Cost command for work breakdown details through a CommandController and turns the XML
 * reply into a list of WorkBreakdownDetail objects. The caller gets the outcome only through the
 * handler, which is passed to processDataResult inside the command callback.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.cost.loader;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using System;

namespace alnevan.galnelio.cost
{
	public class CostController : ControllerBase
	{
		#region Constructors

		public CostController(ControllerSettings settings, ControllerState controllerState) :
			base(settings, controllerState)
		{
		}

		#endregion

		#region Data Handling Methods

		/// <summary>
		/// Gets the work breakdown details.
		/// </summary>
		/// <param name="entityId">The entity id.</param>
		/// <param name="costUnitName">The cost unit name.</param>
		/// <param name="detailType">Type of the detail.</param>
		/// <param name="dataResultHandler">The data result handler.</param>
		public void GetWorkBreakdownDetails(long entityId, string costUnitName, WorkBreakdownDetailType detailType, DataResultHandler<List<WorkBreakdownDetail>> dataResultHandler)
		{
			var command = new Command(PlatformFeature.Cost, CostCommand.GetWorkBreakdownDetails);
			command.AddParameter("EntityId", entityId.ToString());
			// The cost unit name is XML-encoded before it goes into the command, while the id and
			// enum are sent as their plain ToString text.
			command.AddParameter("CostUnitName", StringHelper.XmlEncode(costUnitName));
			command.AddParameter("DetailType", detailType.ToString());

			// A new CommandController is built for each call, sharing this controller's Settings
			// and State.
			var commandController = new CommandController(Settings, State);

			commandController.ExecuteCommand(command, executeResult =>
			{
				// The result wraps the execute result before the success check, so error details
				// still reach the handler.
				DataResult<List<WorkBreakdownDetail>> dataResult = new DataResult<List<WorkBreakdownDetail>>(executeResult);
				if (executeResult.CompletedWithoutErrors)
				{
					// The details are read from the "WorkBreakdownDetails" child of ResultXml.
					XElement detailsXml = executeResult.ResultXml.Element("WorkBreakdownDetails");
					var details = new WorkBreakdownDetailLoader().CreateListFromXml(detailsXml);
					dataResult.Result = details.ToList();
				}

				// Runs on both success and failure; after a failure Result is never assigned.
				processDataResult(dataResult, dataResultHandler);
			});
		}

		#endregion
	}
}
