/*
 * Asks the service, through a Stamp feature command, for the signature stamp that matches a PIN
 * within a partition, and hands the outcome back asynchronously. The command result is wrapped in
 * a DataResult. The EntitySet element of the result XML is loaded into an EntitySet only when the
 * command completed without errors. The result then goes to processDataResult with the caller's
 * handler.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.task;
using alnevan.galnelio.ui;


namespace alnevan.galnelio.stamp
{
  public class StampController : ControllerBase
  {
    public StampController(ControllerSettings settings, ControllerState controllerState) : base(settings, controllerState) { }

    /// <summary>
    /// Gets a stamp for a specific pin value.
    /// </summary>
    /// <param name="pinValue">The pin value to look-up a stamp for.</param>
    /// <param name="dataResultHandler">Called with a single entity for the stamp on success.</param>
    public void GetSignatureStampForPin(string pinValue, long partitionId, bool isHub = false, DataResultHandler<EntitySet> dataResultHandler = null)
    {
      Command command = new Command(PlatformFeature.Stamp, StampCommand.GetSignatureStampForPin);
      command.AddParameter("PIN", pinValue);
      command.AddParameter("PartitionId", partitionId);
      // IsHub is sent only when it is true, so a non-hub request carries no IsHub parameter at
      // all.
      if (isHub)
      {
        command.AddParameter("IsHub", true);
      }
      CommandController controller = new CommandController(Settings, State);
      controller.ExecuteCommand(command, (ExecuteResult executeResult) =>
      {
        DataResult<EntitySet> result = new DataResult<EntitySet>(executeResult);
        if (result.CompletedWithoutErrors)
        {
          // The loader is built over the current session, so the returned entities are created for
          // that session.
          EntitySet sigStamp = new EntitySetLoader(Settings.ServiceSettings.Session).CreateFromXml(executeResult.ResultXml.Element("EntitySet"));
          result.Result = sigStamp;
        }

        processDataResult<EntitySet>(result, dataResultHandler);
      });
    }
  }
}
