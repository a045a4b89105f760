/*
 * Client for the account message endpoints. Each method builds a route from a template with
 * CreateDefaultRoute, fills its placeholders with AddRouteValue, and issues one GET or POST
 * through CreateServiceCall, returning the typed reply. Batch operations post a list of ids in the
 * body, while single messages are addressed by id in the route. The class also implements the
 * static-application members of its base for the messages app by passing the fixed key MessagesApp
 * to the base helpers. A MessageLoader is created once in the static constructor and held in a
 * static field shared by all instances.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.hub;
using alnevan.galnelio.kpi.account;
using alnevan.galnelio.messaging;
using alnevan.galnelio.messaging.loader;
using alnevan.galnelio.messaging.log;
using alnevan.galnelio.staticapplication.log;
using alnevan.galnelio.staticapplication.share;
using alnevan.galnelio.storage;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.account.messages
{
    public class kpiMessageClient : staticapplication.kpiStaticAppClient<MessageLogData>
    {
        // Shared loader
        private static MessageLoader _messageLoader;
        
        static kpiMessageClient()
        {
            _messageLoader = new MessageLoader();
        }

        // KPI methods
        public kpiMessageClient(kpiAccountClient kpiAccountClient) : base(kpiAccountClient)
        {
        }

        public async Task<MessagesInfo> Info()
        {
            var route = CreateDefaultRoute("host/account/messages/info");
            return await CreateServiceCall(route).Get<MessagesInfo>();
        }

        /// <summary>
        /// Unlike the other calls here, this one passes a second argument, 240, to
        /// CreateServiceCall and a cancellation token to Post; the file stream is sent as the
        /// request body.
        /// </summary>
        public async Task SendSignedPDF(string fileName, string emailAddress, Stream fileData, CancellationToken cancellationToken)
        {
            var route = CreateDefaultRoute("host/account/messages/email/{emailAddress}/file/{fileName}/sendSignedPDF");
            route.AddRouteValue("fileName", fileName);
            route.AddRouteValue("emailAddress", emailAddress);

            await CreateServiceCall(route, 240).Post<string, Stream>(fileData, cancellationToken);
        }

        //This is a harmless method as it does not contain domain/partition ids in the HTTP request.
        public async Task<bool> MoveToDeletedItems(List<long> alnevanPersonMessageIds)
        {
            // The ids travel in the POST body rather than the route, so any number of messages can
            // be moved in one call.
            var route = CreateDefaultRoute("host/account/messages/move/deletedItems");
            return await CreateServiceCall(route).Post<bool, List<long>>(alnevanPersonMessageIds);
        }

        public async Task<bool> RestoreMessage(long alnevanPersonMessageId)
        {
            // Restoring is a GET with the id in the path, and the service's boolean reply is
            // returned unchanged.
            var route = CreateDefaultRoute("host/account/messages/restore/{alnevanPersonMessageId}");
            route.AddRouteValue("alnevanPersonMessageId", alnevanPersonMessageId);

            return await CreateServiceCall(route).Get<bool>();
        }

        //This is a harmless method as it does not contain domain/partition ids in the HTTP request.
        public async Task<bool> DeleteMessages(List<long> alnevanPersonMessageIds)
        {
            var route = CreateDefaultRoute("host/account/messages/delete");
            return await CreateServiceCall(route).Post<bool, List<long>>(alnevanPersonMessageIds);
        }

        public async Task<Message> GetMessage(string alnevanPersonMessageId)
        {
            // The message id is taken as a string here, while the other single-message methods
            // take a long.
            var route = CreateDefaultRoute("host/account/message/{alnevanPersonMessageId}");
            route.AddRouteValue("alnevanPersonMessageId", alnevanPersonMessageId);

            return await CreateServiceCall(route).Get<Message>();
        }

        // copyToCommunications on the client we don't want to (and indeed it can't) make the call credentialed
        // with the partitionKey that the address is directed to, so we need to identify that in the actual call
        public async Task<Result> SendMessage(Message message, string copyToCommunicationsDomainKey, long copyToCommunicationsPartitionId)
        {
            // The message is serialized with Json.NET first and posted as a String body, not as
            // the Message object itself.
            var messageText = JsonConvert.SerializeObject(message);

            var route = CreateDefaultRoute("host/account/message/send/{domainKey}/{partitionId}");
            route.AddRouteValue("domainKey", copyToCommunicationsDomainKey);
            route.AddRouteValue("partitionId", copyToCommunicationsPartitionId);

            return await CreateServiceCall(route).Post<Result,String>(messageText);
        }

        public async Task<Result> CopyToCommunications(long alnevanPersonMessageId, string copyToCommunicationsDomainKey, long copyToCommunicationsPartitionId)
        {
            // Targets the same domain key and partition pair as SendMessage, but names an existing
            // message by id and is sent as a GET.
            var route = CreateDefaultRoute("host/account/message/copytocommunications/{alnevanPersonMessageId}/{domainKey}/{partitionId}");
            route.AddRouteValue("alnevanPersonMessageId", alnevanPersonMessageId);
            route.AddRouteValue("domainKey", copyToCommunicationsDomainKey);
            route.AddRouteValue("partitionId", copyToCommunicationsPartitionId);

            return await CreateServiceCall(route).Get<Result>();
        }

        public async Task<long> GetAlnevanPersonMessageIdByEntityId(long entityId)
        {
            // Looks up the message id that corresponds to an entity id; the entity id is the only
            // route value.
            var route = CreateDefaultRoute("host/account/messages/get/{entityId}");
            route.AddRouteValue("entityId", entityId);

            return await CreateServiceCall(route).Get<long>();
        }

        public async Task<StorageFile> GetPortableView(long alnevanPersonMessageId, string domainKey)
        {
            // The domain key travels in the path together with the message id.
            var route = CreateDefaultRoute("host/account/message/getportableview/{alnevanPersonMessageId}/{domainKey}");
            route.AddRouteValue("alnevanPersonMessageId", alnevanPersonMessageId);
            route.AddRouteValue("domainKey", domainKey);

            return await CreateServiceCall(route).Get<StorageFile>();
        }

        public async Task<bool> MarkAs(List<long> alnevanPersonMessageIds, bool asRead, DateTime? dateTime)
        {
            // The trailing dateTime placeholder is optional and is filled only when a value is
            // given, using DateHelper.FormatInvariantDateTime; the read flag is always added.
            var route = CreateDefaultRoute("host/account/messages/markas/{read}/{dateTime?}");
            route.AddRouteValue("read", asRead);
            if (dateTime.HasValue)
            {
                route.AddRouteValue("dateTime", DateHelper.FormatInvariantDateTime(dateTime));
            }
            return await CreateServiceCall(route).Post<bool, List<long>>(alnevanPersonMessageIds);
        }

        // Static Application Methods
        public override async Task<StaticAppInfo> GetAppInfo()
        {
            // The fixed key MessagesApp ties GetAppInfo, SaveLog and DeleteLog to the messages app
            // through the base overloads.
            return await GetAppInfo("MessagesApp");
        }

        public override async Task<DataResult<LogDataRequestResult<MessageLogData>>> RequestData(LogDataRequestEvent requestEvent)
        {
            // RequestData posts the event to the messages root route rather than to a staticapp
            // route.
            var route = CreateDefaultRoute("host/account/messages");
            return await CreateServiceCall(route).Post<DataResult<LogDataRequestResult<MessageLogData>>,LogDataRequestEvent>(requestEvent);
        }

        public override async Task<LogInfo> SaveLog(string listKey, LogInfo logInfo)
        {
            return await SaveLog("MessagesApp", listKey, logInfo);
        }

        public override async Task<Result> DeleteLog(string listKey, long logId)
        {
            return await DeleteLog("MessagesApp", listKey, logId);
        }
    }
}
