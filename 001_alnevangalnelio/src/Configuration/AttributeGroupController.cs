/*
 * Runs get, save and remove commands for attribute group configurations through a
 * CommandController built from Settings and State only. Get wraps the AttributeGroupConfiguration
 * element of the result XML in a PropertyCollection. Save sends the configuration's Definition,
 * XML-encoded, and wraps the whole result XML. Remove sends only Id(). Each outcome is passed to
 * processDataResult or processExecuteResult along with the caller's handler.
 */
using alnevan.galnelio.attributegroup;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.configuration
{
  public class AttributeGroupController: ControllerBase
  {
    public AttributeGroupController(ControllerSettings settings, ControllerState state):
      base(settings, state)
    {
    }

    public void GetAttributeGroupConfiguration(
      long partitionId,
      string appName,
      DataResultHandler<AttributeGroupConfiguration> dataResultHandler)
    {
      var command = new Command(PlatformFeature.AttributeGroup, AttributeGroupCommand.GetAttributeGroupConfiguration);
      command.AddParameter("PartitionId", partitionId);
      command.AddParameter("AppName", appName);
      var commandController = new CommandController(this.Settings, this.State);

      commandController.ExecuteCommand(
        command,
        (ExecuteResult executeResult) =>
        {
          var dataResult = new DataResult<AttributeGroupConfiguration>(executeResult);
          // On failure Result stays unset. processDataResult still receives the DataResult.
          if (dataResult.CompletedWithoutErrors)
          {
            var properties = new PropertyCollection(executeResult.ResultXml.Element("AttributeGroupConfiguration"),
              string.Empty);
            dataResult.Result = new AttributeGroupConfiguration(properties);
          }
          processDataResult(dataResult, dataResultHandler);
        }
      );
    }

    public void SaveAttributeGroupConfiguration(
      AttributeGroupConfiguration attributeGroupConfiguration,
      DataResultHandler<AttributeGroupConfiguration> dataResultHandler)
    {
      var command = new Command(PlatformFeature.AttributeGroup,
        AttributeGroupCommand.SaveAttributeGroupConfiguration);
      command.AddParameter("AttributeGroupConfiguration", StringHelper.XmlEncode(attributeGroupConfiguration.Definition));
      var commandController = new CommandController(this.Settings, this.State);
      commandController.ExecuteCommand(
        command,
        (ExecuteResult commandResult) =>
        {
          var dataResult = new DataResult<AttributeGroupConfiguration>(commandResult);
          if (commandResult.CompletedWithoutErrors)
          {
            // Unlike the get path, this wraps the whole ResultXml rather than a child element
            // named AttributeGroupConfiguration.
            var properties = new PropertyCollection(commandResult.ResultXml,
              string.Empty);
            dataResult.Result = new AttributeGroupConfiguration(properties);
          }
          processDataResult<AttributeGroupConfiguration>(dataResult, dataResultHandler);
        });
    }

    public void RemoveAttributeGroupConfiguration(AttributeGroupConfiguration attributeGroupConfiguration,
                                                  ExecuteResultHandler resultHandler)
    {
      var command = new Command(PlatformFeature.AttributeGroup, AttributeGroupCommand.RemoveAttributeGroupConfiguration);
      // The Id comes from the property tree, either from Id(long) or from XML loaded by the get or
      // save path.
      command.AddParameter("EntityId", attributeGroupConfiguration.Id());

      var commandController = new CommandController(this.Settings, this.State);

      commandController.ExecuteCommand(
        command,
        (ExecuteResult executeResult) =>
        {
          processExecuteResult(executeResult, resultHandler);
        });
    }
  }
}
