/*
 * Controller that sends legacy hub events to the service layer. Both public calls go through
 * submit. submit builds a fresh LegacyHubServiceRequest from the controller's state and service
 * settings, then hands it the event, the entity and the result handler.
 */
using alnevan.galnelio.controller;
using alnevan.galnelio.common;
using alnevan.galnelio.hub.command.legacy;
using alnevan.galnelio.hub.definition.legacy;
using alnevan.galnelio.hub.service.legacy;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.hub.legacy 
{
  public class LegacyHubController : ControllerBase
  {
    private static LegacyHubCommandLoader _commandLoader = new LegacyHubCommandLoader();

    public LegacyHubController(ControllerSettings settings, ControllerState state) : base(settings, state)
    {
    }

    public void ItemsCommand(LegacyItemsCommandEvent itemsCommand, Entity entityData, DataResultHandler<LegacyServiceCall<LegacyItemsCommandEvent>> dataResultHandler)
    {
      submit<LegacyItemsCommandEvent>(itemsCommand, entityData, dataResultHandler);
    }

    public void GetCommands(LegacyGetCommandsEvent getCommands, Entity entityData, DataResultHandler<LegacyServiceCall<LegacyGetCommandsEvent>> dataResultHandler)
    {
      submit<LegacyGetCommandsEvent>(getCommands, entityData, dataResultHandler);
    }

    /// <summary>
    /// The type parameter carries the event's own type into the service call, so each handler
    /// receives a LegacyServiceCall of the event it submitted.
    /// </summary>
    private void submit<T>(T hubEvent, Entity entityData, DataResultHandler<LegacyServiceCall<T>> dataResultHandler) where T: LegacyHubEvent
    {
      var serviceRequest = new LegacyHubServiceRequest<T>(State, Settings.ServiceSettings);
      serviceRequest.Submit(hubEvent, entityData, dataResultHandler);
    }
  }
}
