/*
 * Client-side wrapper for the FieldWire platform feature: each method builds a Command tagged
 * PlatformFeature.FieldWire with one FieldWireCommand, adds its parameters, and runs it through a
 * fresh CommandController made from the shared Settings and State. Results come back as XML. On
 * success the matching loader turns the named child element into a FieldWireInstalled or
 * FieldWireSettings object, and processDataResult or processResult from ControllerBase finishes
 * the call. The installed check is awaited and returns its DataResult, while the settings, save
 * and sync calls report through a handler passed to ExecuteCommand's callback.
 */
using System;
using System.Xml.Linq;
using System.Threading.Tasks;
using alnevan.galnelio.command;
using alnevan.galnelio.service;
using alnevan.galnelio.common;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.controller;
using alnevan.galnelio.utility;


namespace alnevan.galnelio.fieldwire
{
	public class FieldWireController : ControllerBase
	// ########################################
	{
		public FieldWireController(ControllerSettings settings, ControllerState controllerState)
			: base(settings, controllerState)
		{}  // ........................................

		// async methods
		public async Task<DataResult<FieldWireInstalled>> GetFieldWireInstalledAsync()
		// ........................................
		{
			Command             command;
			CommandController   commandController;
			ExecuteResult       result;
			DataResult<FieldWireInstalled> dataResult;
			FieldWireInstalled  fieldWireInstalled;

			command                 = new Command(PlatformFeature.FieldWire, FieldWireCommand.GetIsInstalled);
			commandController       = new CommandController(Settings, State);
			result                  = await commandController.ExecuteCommandAsync(command).ConfigureAwait(false);
			// The DataResult is built from the raw ExecuteResult first, so its error state decides
			// whether parsing happens; on failure Result stays unset.
			dataResult              = new DataResult<FieldWireInstalled>(result);

			if (dataResult.CompletedWithoutErrors)
			{
				FieldWireInstalledLoader fieldWireInstalledLoader = new FieldWireInstalledLoader();
				fieldWireInstalled      = fieldWireInstalledLoader.CreateFromXml(result.ResultXml.Element("FieldWireInstalled"));

				dataResult.Result       = fieldWireInstalled;
			}

			// No handler is passed because the caller receives the DataResult as the return value.
			processDataResult(dataResult, null);
			return dataResult;
		}

		public void GetFieldWireFolderSettings(long folderPartitionId, DataResultHandler<FieldWireSettings> resultHandler)
		{
			Command             command;
			CommandController   commandController;

			command                 = new Command(PlatformFeature.FieldWire, FieldWireCommand.GetSettings);
			command.AddParameter("FolderPartitionId", folderPartitionId);

			commandController       = new CommandController(Settings, State);
			// The callback runs when the command finishes and this method returns before then, so
			// the outcome reaches callers only through resultHandler.
			commandController.ExecuteCommand(command, commandResult =>
			{
				DataResult<FieldWireSettings>   dataResult;
			
				dataResult              = new DataResult<FieldWireSettings>(commandResult);

				if (dataResult.CompletedWithoutErrors)
				{
					FieldWireSettingsLoader fieldWireInstalledLoader = new FieldWireSettingsLoader();
					FieldWireSettings fieldWireSettings              = fieldWireInstalledLoader.CreateFromXml(commandResult.ResultXml.Element("FieldWireSettings"));

					dataResult.Result       = fieldWireSettings;
				}

				processDataResult(dataResult, resultHandler);
			});
		}

		public void SaveFieldWireSettings(FieldWireSettings fieldWireSettings, ResultHandler resultHandler)
		// ........................................
		{
			Command             command;
			CommandController   commandController;
			FieldWireSettingsLoader   loader;

			command                 = new Command(PlatformFeature.FieldWire, FieldWireCommand.SaveSettings);
			
			loader                  = new FieldWireSettingsLoader();
			XElement syncXml        = loader.CreateXml(fieldWireSettings);
			// The settings travel as one parameter: the XML built by FieldWireSettingsLoader is
			// turned into a string and passed through XmlEncode before being added.
			command.AddParameter("FieldWireSettings",     syncXml.ToString().XmlEncode());

			commandController       = new CommandController(Settings, State);
			commandController.ExecuteCommand(command, commandResult =>
			{
				// Only success or failure is reported; no settings are read back from the reply.
				processResult(commandResult, resultHandler);
			});
		}

		public void SyncFolderNow(long folderPartitionId, ResultHandler resultHandler)
		{
			Command             command;
			CommandController   commandController;

			command                 = new Command(PlatformFeature.FieldWire, FieldWireCommand.SyncNow);
			command.AddParameter("FolderPartitionId", folderPartitionId);

			commandController       = new CommandController(Settings, State);
			commandController.ExecuteCommand(command, commandResult =>
			{
				processResult(commandResult, resultHandler);
			});
		}
	}
}
