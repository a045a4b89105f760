/*
 * Sends share requests to the server and reports each outcome through a handler supplied by the
 * caller, not through a return value. Every method follows one pattern: it builds a Command for
 * the Share feature, adds parameters (objects go as XML text encoded with StringHelper.XmlEncode),
 * runs the command through a new CommandController made from this controller's Settings and State,
 * and in the callback wraps or forwards the result. XML in the reply is parsed only when the
 * command completed without errors. processDataResult or processResult is then called in either
 * case, so the handler also learns of failures. The class keeps no state of its own between calls.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.applist;
using alnevan.galnelio.applist.loader;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.configuration;
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.controller;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.share.loader;
using alnevan.galnelio.utility;
using System.Linq;

namespace alnevan.galnelio.share
{
  public class ShareController : ControllerBase
  {
    /// <summary>
    /// Only passes settings and state to ControllerBase; each request later reads them back as
    /// Settings and State.
    /// </summary>
    public ShareController( ControllerSettings settings, ControllerState controllerState )
      : base( settings, controllerState )
    {
    }

    /// <summary>
    /// Sends the share as XML. On success the handler gets the server's version, parsed from the
    /// reply's Share element, not the object that was passed in.
    /// </summary>
    public void StartShare( Share share, DataResultHandler<Share> dataResultHandler )
    {
      Command command = new Command( PlatformFeature.Share, ShareCommand.StartShare );
      ShareLoader shareLoader = new ShareLoader();
      System.Xml.Linq.XElement xml = shareLoader.CreateXml( share );
      // Encoding lets the XML text travel as an ordinary string parameter.
      command.AddParameter( "Share", StringHelper.XmlEncode( xml.ToString() ) );
      new CommandController( Settings, State ).ExecuteCommand( command, ( commandResult =>
      {
        DataResult<Share> dataResult = new DataResult<Share>( commandResult );
        if ( commandResult.CompletedWithoutErrors )
        {
          // Reuses the captured xml and share variables. The caller's own Share reference is not
          // changed; only the handler sees the new object.
          xml = commandResult.ResultXml.Element( (System.Xml.Linq.XName) "Share" );
          share = shareLoader.CreateFromXml( xml );
          dataResult.Result = share;
        }
        // Runs on failure too, with Result left unset.
        this.processDataResult<Share>( dataResult, dataResultHandler );
      }  ));
    }

    /// <summary>
    /// Sends the entity as XML, with the old and new partition entity ids as decimal strings. The
    /// handler gets only success or failure, with no data.
    /// </summary>
    public void UpdateInboundShare( Entity entity, long oldMappedPartitionEntityId,
      long newMappedPartitionEntityId, ResultHandler resultHandler )
    {
      System.Xml.Linq.XElement xml = new EntityLoader().CreateXml( entity );
      Command command = new Command( PlatformFeature.Share, ShareCommand.UpdateInboundShare );
      command.AddParameter( "Entity", StringHelper.XmlEncode( xml.ToString() ) );
      command.AddParameter( "OldMappedPartitionEntityId", oldMappedPartitionEntityId.ToString() );
      command.AddParameter( "NewMappedPartitionEntityId", newMappedPartitionEntityId.ToString() );
      new CommandController( Settings, State ).ExecuteCommand( command,
        ( executeResult => this.processResult( executeResult, resultHandler ) ) );
    }

    /// <summary>
    /// Same flow as StartShare but under the Save command, so the handler receives the server's
    /// copy of the saved share.
    /// </summary>
    public void SaveShare( Share share, DataResultHandler<Share> dataResultHandler )
    {
      Command command = new Command( PlatformFeature.Share, ShareCommand.Save );
      ShareLoader shareLoader = new ShareLoader();
      System.Xml.Linq.XElement xml = shareLoader.CreateXml( share );
      command.AddParameter( "Share", StringHelper.XmlEncode( xml.ToString() ) );
      new CommandController( Settings, State ).ExecuteCommand( command, ( commandResult =>
      {
        DataResult<Share> dataResult = new DataResult<Share>( commandResult );
        if ( commandResult.CompletedWithoutErrors )
        {
          xml = commandResult.ResultXml.Element( (System.Xml.Linq.XName) "Share" );
          share = shareLoader.CreateFromXml( xml );
          dataResult.Result = share;
        }
        this.processDataResult<Share>( dataResult, dataResultHandler );
      }  ));
    }

    public void RemoveShare( long shareId, ResultHandler resultHandler )
    {
      // Unlike the other requests, this command is named by a plain string rather than a feature
      // and an enum value, and the id is passed as a long.
      Command command = new Command( "Share.RemoveShare" );
      command.AddParameter( "ShareId", shareId );
      new CommandController( Settings, State ).ExecuteCommand( command,
        ( executeResult => this.processResult( executeResult, resultHandler ) ) );
    }

    /// <summary>
    /// Result stays unset when the reply has no Share element, so a successful call can still
    /// deliver no share.
    /// </summary>
    public void GetShare( long shareId, DataResultHandler<Share> dataResultHandler )
    {
      Command command = new Command( PlatformFeature.Share, ShareCommand.GetShare );
      command.AddParameter( "ShareId", shareId );
      new CommandController( Settings, State ).ExecuteCommand( command, ( executeResult =>
      {
        DataResult<Share> dataResult = new DataResult<Share>( executeResult );
        if ( dataResult.CompletedWithoutErrors )
        {
          System.Xml.Linq.XElement element =
            executeResult.ResultXml.Element( (System.Xml.Linq.XName) "Share" );
          if ( element != null )
            dataResult.Result = new ShareLoader().CreateFromXml( element );
        }
        this.processDataResult<Share>( dataResult, dataResultHandler );
      }  ));
    }

    /// <summary>
    /// Sends both domain keys and the host app name. On success, each ShareParticipantAppList child
    /// of the ShareParticipantAppLists element becomes one item.
    /// </summary>
    public void GetAppListsFromShares( string hostDomainKey, string partDomainKey, string hostAppName,
      DataResultHandler<List<ShareParticipantAppList>> dataResultHandler )
    {
      Command command = new Command( PlatformFeature.Share, ShareCommand.GetAppListsFromShares );
      command.AddParameter( "HostDomainKey", hostDomainKey );
      command.AddParameter( "PartDomainKey", partDomainKey );
      command.AddParameter( "HostAppName", hostAppName );
      new CommandController( Settings, State ).ExecuteCommand( command, ( executeResult =>
      {
        DataResult<List<ShareParticipantAppList>> dataResult =
          new DataResult<List<ShareParticipantAppList>>( executeResult );
        if ( dataResult.CompletedWithoutErrors )
        {
          System.Xml.Linq.XElement element =
            executeResult.ResultXml.Element( (System.Xml.Linq.XName) "ShareParticipantAppLists" );
          // If the wrapper element is missing, Result stays unset rather than becoming an empty
          // list.
          if ( element != null )
          {
            ShareParticipantAppListLoader participantAppListLoader =
              new ShareParticipantAppListLoader();
            // ToList copies the loader's sequence into the List type the handler expects.
            List<ShareParticipantAppList> list =
              participantAppListLoader
                .CreateListFromXml( element, (System.Xml.Linq.XName) "ShareParticipantAppList" ).ToList<ShareParticipantAppList>();
            dataResult.Result = list;
          }
        }
        this.processDataResult<List<ShareParticipantAppList>>( dataResult, dataResultHandler );
      }  ));
    }

    public void GetDefaultPartitionIdForShareInviteTask( string hostDomainKey,
      long hostDomainPartitionId, string participantCompanyDomainKey, DataResultHandler<long> dataResultHandler )
    {
      Command command = new Command( PlatformFeature.Share, ShareCommand.GetDefaultPartitionIdForShareInviteTask );
      command.AddParameter( "HostDomainKey", hostDomainKey );
      command.AddParameter( "HostDomainPartitionId", hostDomainPartitionId );
      command.AddParameter( "ParticipantCompanyDomainKey", participantCompanyDomainKey );
      new CommandController( Settings, State ).ExecuteCommand( command, ( commandResult =>
      {
        DataResult<long> dataResult = new DataResult<long>( commandResult );
        if ( commandResult.CompletedWithoutErrors )
          dataResult.Result = long.Parse( commandResult.ResultXml.Value );
        this.processDataResult<long>( dataResult, dataResultHandler );
      }  ));
    }

    public void GetSharingConfiguration(string appName, long partitionId,
      DataResultHandler<SharingConfiguration> dataResultHandler)
    {
      Command command = new Command( PlatformFeature.Share, ShareCommand.GetSharingConfiguration );
      command.AddParameter("AppName", appName);
      command.AddParameter("PartitionId", partitionId);
      new CommandController(Settings, State).ExecuteCommand(command, (commandResult =>
      {
        DataResult<SharingConfiguration> dataResult = new DataResult<SharingConfiguration>(commandResult);
        if (dataResult.CompletedWithoutErrors)
        {
          SharingConfigurationLoader configurationLoader = new SharingConfigurationLoader();
          // The SharingConfiguration element of the reply is handed straight to the loader.
          dataResult.Result = configurationLoader.CreateFromXml(commandResult.ResultXml.Element((System.Xml.Linq.XName) "SharingConfiguration"));
        }
        this.processDataResult<SharingConfiguration>(dataResult, dataResultHandler);
      }));
    }

    /// <summary>
    /// Reports through the handler whether the current domain user holds a license to share the
    /// named app.
    /// </summary>
    public void CurrentDomainUserHasLicenseForAppShare(string appName,
      DataResultHandler<bool> dataResultHandler)
    {
      Command command = new Command(PlatformFeature.Share, (Enum) ShareCommand.CurrentDomainUserHasLicenseForShare);
      command.AddParameter("AppName", appName);
      new CommandController(Settings, State).ExecuteCommand(command, (ExecuteResultHandler) (executeResult =>
      {
        DataResult<bool> dataResult = new DataResult<bool>((Result) executeResult);
        if (dataResult.CompletedWithoutErrors)
          dataResult.Result = bool.Parse(executeResult.ResultXml.Value);
        this.processDataResult<bool>(dataResult, dataResultHandler);
      }));
    }

    public void ResolveAppListForEntity(string hostDomainCode, long entityId,
      DataResultHandler<AppList> dataResultHandler)
    {
      Command command = new Command(PlatformFeature.Share, ShareCommand.ResolveAppListForEntity);
      command.AddParameter("HostDomainCode", hostDomainCode);
      command.AddParameter("EntityId", entityId);
      new CommandController(Settings, State).ExecuteCommand(command, (executeResult =>
      {
        DataResult<AppList> dataResult = new DataResult<AppList>(executeResult);
        // The AppList element is checked before loading, so a successful reply without one leaves
        // Result unset.
        if (dataResult.CompletedWithoutErrors && executeResult.ResultXml.Element((System.Xml.Linq.XName) "AppList") != null)
          dataResult.Result = new AppListLoader().CreateFromXml(executeResult.ResultXml.Element((System.Xml.Linq.XName) "AppList"));
        this.processDataResult<AppList>(dataResult, dataResultHandler);
      }));
    }
  }
}
