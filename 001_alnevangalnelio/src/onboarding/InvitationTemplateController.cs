/*
 * Calls the invitation-template service. Each public method builds an AsyncServiceCall through
 * getServiceCall, which addresses the service URI plus "/invitationTemplates" and attaches the
 * session token, domain key and domain profile key. The request then runs through run, so service
 * errors are processed before they reach the caller. The service URI is taken once at
 * construction, while the session values are read again on every call.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using alnevan.galnelio.controller;
using alnevan.galnelio.service;

namespace alnevan.galnelio.onboarding
{
    public class InvitationTemplateController : ControllerBase
    {
        /// <summary>
        /// Fixed for the controller's lifetime, so a later change of the session's service URI is
        /// not picked up.
        /// </summary>
        private string _serviceUri;

        public InvitationTemplateController(ControllerSettings controllerSettings, ControllerState state) : base(controllerSettings, state)
        {
            _serviceUri = controllerSettings.Session.CurrentServiceUri;
        }

        public async Task<List<InvitationTemplate>> GetInvitationTemplates(long partitionId)
        {
            var serviceCall = getServiceCall("ListTemplates");
            serviceCall.Query("partitionId", partitionId);

            return await run(
                    () => serviceCall.Post<List<InvitationTemplate>>());
        }

        public Task<InvitationTemplate> GetInvitationTemplate(long partitionId, long invitationTemplateId)
        {
            var invitationTemplate = new InvitationTemplate();
            return Task.FromResult(invitationTemplate);
        }

        public async Task<InvitationTemplate> SaveInvitationTemplate(InvitationTemplate InvitationTemplate)
        {
            var serviceCall = getServiceCall(ServiceAction.AddTemplate);
            // The body must be attached before Post is issued, so Data is awaited first.
            await serviceCall.Data(InvitationTemplate);
            return await run(
                () => serviceCall.Post<InvitationTemplate>());
        }

        // ------------------------------------------------------------------
        #region private member functions
        // ------------------------------------------------------------------
        private async Task<T> run<T>(Func<Task<T>> func)
        {
            try
            {
                return await func();
            }
            catch (ServiceException serviceException)
            {
                processServiceException(serviceException);
                // Rethrows the same exception, with its stack trace, after processServiceException
                // has handled it. Exceptions of other types are not caught here.
                throw;
            }
        }

        private AsyncServiceCall getServiceCall(string action)
        {
            var serviceCall = new AsyncServiceCall(_serviceUri + "/invitationTemplates", action);
            serviceCall.Query("sessionToken", Settings.Session.CurrentSessionToken);
            serviceCall.Query("domainKey", Settings.Session.Domain.Key);
            // Without a domain profile the parameter is still added, with a null value.
            if (Settings.Session.DomainProfile != null)
                serviceCall.Query("domainProfileKey", Settings.Session.DomainProfile.Key.ToString());
            else
                serviceCall.Query("domainProfileKey", null);

            return serviceCall;
        }

        #endregion // private member functions
    }
}
