/*
 * Client-side gateway to the approvals service. Each public method builds a request with
 * getServiceCall, adds its own query values or a serialized body, and posts it, deserializing the
 * reply into the requested type. The base URI is captured once from the session at construction,
 * while the session token, domain key and domain profile key are read fresh for every request.
 * Most methods post through run, which lets processServiceException see any ServiceException
 * before rethrowing it; SaveApprover and SaveApprovalProjectLimit post directly instead.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using alnevan.galnelio.controller;
using alnevan.galnelio.service;

namespace alnevan.galnelio.approvals
{
  public class ApprovalController : ControllerBase
  {
    /// <summary>
    /// Fixed in the constructor, so a later change to the session's CurrentServiceUri is not seen
    /// by this controller instance.
    /// </summary>
    private readonly string _serviceUri;

    public ApprovalController( ControllerSettings controllerSettings, ControllerState state ) : base(
      controllerSettings, state )
    {
      _serviceUri = controllerSettings.Session.CurrentServiceUri;
    }

    /// <summary>
    /// The empty list is only an initial value that the awaited result replaces. Any exception from
    /// the post reaches the caller after run has handled a ServiceException.
    /// </summary>
    public async Task<List<ApprovalInfo>> GetApprovals( long partitionId )
    {
      var serviceCall = getServiceCall( "GetApprovals" );
      serviceCall.Query( "partitionId", partitionId );
      List<ApprovalInfo> result = new List<ApprovalInfo>();

      try
      {
        result = await run( () => serviceCall.Post<List<ApprovalInfo>>() );
      }
      catch
      {
        throw;
      }

      return result;
    }

    public async Task<ApprovalInfo> GetApproval( long approvalId, long partitionId )
    {
      var serviceCall = getServiceCall( "GetApproval" );
      serviceCall.Query( "approvalId", approvalId );
      serviceCall.Query( "partitionId", partitionId );
      return await run( () => serviceCall.Post<ApprovalInfo>() );
    }

    /// <summary>
    /// Data is awaited so that the serialized approvalInfo is attached before Post runs.
    /// </summary>
    public async Task<ApprovalInfo> SaveApproval( ApprovalInfo approvalInfo )
    {
      var serviceCall = getServiceCall( "SaveApproval" );
      await serviceCall.Data( approvalInfo );
      return await run( () => serviceCall.Post<ApprovalInfo>() );
    }

    /// <summary>
    /// Awaits the call inside the try so that asynchronous failures are caught here. A
    /// ServiceException is handed to processServiceException and then rethrown with a bare throw,
    /// which keeps its stack trace; exceptions of other types pass through untouched.
    /// </summary>
    private async Task<T> run<T>( Func<Task<T>> func )
    {
      try
      {
        return await func();
      }
      catch( ServiceException e )
      {
        processServiceException( e );
        throw;
      }
    }

    public async Task<ApprovalInfo> DeactivateApproval( long approvalId, long partitionId )
    {
      var serviceCall = getServiceCall( "DeactivateApproval" );
      serviceCall.Query( "approvalId", approvalId );
      serviceCall.Query( "partitionId", partitionId );
      return await run( () => serviceCall.Post<ApprovalInfo>() );
    }

    public async Task<List<Approver>> GetApprovers( long partitionId )
    {
      var serviceCall = getServiceCall( "GetApprovers" );
      serviceCall.Query( "partitionId", partitionId );
      return await run( () => serviceCall.Post<List<Approver>>() );
    }
    
    public async Task<Approver> GetApprover( long approverId, long partitionId )
    {
      var serviceCall = getServiceCall( "GetApprover" );
      serviceCall.Query( "approverId", approverId );
      serviceCall.Query( "partitionId", partitionId );
      return await run( () => serviceCall.Post<Approver>() );
    }
    
    public async Task<ApproverOperationResult> SaveApprover( Approver approver )
    {
      var serviceCall = getServiceCall( "SaveApprover" );
      await serviceCall.Data( approver );
      return await serviceCall.Post<ApproverOperationResult>();
    }

    public async Task<ApproverOperationResult> DeactivateApprover( long approverId, long partitionId )
    {
      var serviceCall = getServiceCall( "DeactivateApprover" );
      serviceCall.Query( "approverId", approverId );
      serviceCall.Query( "partitionId", partitionId );
      return await run( () => serviceCall.Post<ApproverOperationResult>() );
    }
    
    /// <summary>
    /// Forwards to the two-argument overload with partitionId -1, so the request still carries a
    /// partitionId query value.
    /// </summary>
    [Obsolete( "This method overload is only for backwards compatibility with older versions of the host. Please use the overload that takes a contextual partition id as well." )]
    public async Task<ApprovalRoleSet> ApprovalRoleSet( string approvalPath )
    {
      return await ApprovalRoleSet( approvalPath, -1 );
    }
    
    public async Task<ApprovalRoleSet> ApprovalRoleSet( string approvalPath, long partitionId )
    {
      var serviceCall = getServiceCall( "GetApprovalRoleSet" );
      serviceCall.Query( "approvalPath", approvalPath );
      serviceCall.Query( "partitionId", partitionId );
      return await run( () => serviceCall.Post<ApprovalRoleSet>() );
    }
    
    public async Task<List<PartitionApprovalProjectLimit>> GetApprovalProjectLimits( long partitionId )
    {
      var serviceCall = getServiceCall( "GetApprovalProjectLimits" );
      serviceCall.Query( "partitionId", partitionId );
      return await run( () => serviceCall.Post<List<PartitionApprovalProjectLimit>>() );
    }
    
    public async Task<PartitionApprovalProjectLimit> GetApprovalProjectLimit( long approvalProjectLimitId, long partitionId )
    {
      var serviceCall = getServiceCall( "GetApprovalProjectLimit" );
      serviceCall.Query( "approvalProjectLimitId", approvalProjectLimitId );
      serviceCall.Query( "partitionId", partitionId );
      return await run( () => serviceCall.Post<PartitionApprovalProjectLimit>() );
    }
    
    /// <summary>
    /// As in SaveApprover, the body is attached by awaiting Data before the post.
    /// </summary>
    public async Task<ApprovalProjectLimitOperationResult> SaveApprovalProjectLimit( PartitionApprovalProjectLimit approvalProjectLimit )
    {
      var serviceCall = getServiceCall( "SaveApprovalProjectLimit" );
      await serviceCall.Data( approvalProjectLimit );
      return await serviceCall.Post<ApprovalProjectLimitOperationResult>();
    }

    public async Task<ApprovalProjectLimitOperationResult> DeactivateApprovalProjectLimit( long approvalProjectLimitId, long partitionId )
    {
      var serviceCall = getServiceCall( "DeactivateApprovalProjectLimit" );
      serviceCall.Query( "approvalProjectLimitId", approvalProjectLimitId );
      serviceCall.Query( "partitionId", partitionId );
      return await run( () => serviceCall.Post<ApprovalProjectLimitOperationResult>() );
    }
    
    public async Task<ApprovalProjectLimitOperationResult> DeactivateApprovalProjectLimitOverride( long approvalProjectLimitId, long partitionId, long approvalProjectLimitOverrideId )
    {
      var serviceCall = getServiceCall( "DeactivateApprovalProjectLimitOverride" );
      serviceCall.Query( "approvalProjectLimitId", approvalProjectLimitId );
      serviceCall.Query( "partitionId", partitionId );
      serviceCall.Query( "approvalProjectLimitOverrideId", approvalProjectLimitOverrideId );
      return await run( () => serviceCall.Post<ApprovalProjectLimitOperationResult>() );
    }

    /// <summary>
    /// Every request targets _serviceUri followed by /approvals, with the given action name, the
    /// current session token and default priority, and it always carries domainKey.
    /// </summary>
    private AsyncServiceCall getServiceCall( string action )
    {
      var call = new AsyncServiceCall( _serviceUri + "/approvals", action, Settings.Session.CurrentSessionToken,
        ServiceCallPriority.Default );
      call.Query( "domainKey", Settings.Session.Domain.Key );

      // domainProfileKey is passed in both branches: as the profile key's text when a profile
      // exists, and otherwise as null.
      if( Settings.Session.DomainProfile != null )
      {
        call.Query( "domainProfileKey", Settings.Session.DomainProfile.Key.ToString() );
      }
      else
      {
        call.Query( "domainProfileKey", null );
      }

      return call;
    }
  }
}
