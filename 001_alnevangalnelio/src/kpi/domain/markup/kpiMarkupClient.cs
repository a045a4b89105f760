/*
 * Reads and writes file markups, navigation, comparison images and markup stamps for the current
 * domain through the base kpiClient route and call helpers. Each method fills a route template's
 * placeholders and awaits one GET or POST. The list methods hand their result to a caller-supplied
 * callback instead of returning it. The write methods turn the markup JSON into UTF-16 bytes and
 * post those bytes, returning the service's string reply. Stamp methods add their optional route
 * parts only when a value is given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text;
using System.Threading.Tasks;
using alnevan.galnelio.annotations.stamps.configuration;
using alnevan.galnelio.@file;
using alnevan.galnelio.kpi.domain.markup;
using alnevan.galnelio.navigation;
 
namespace alnevan.galnelio.kpi.domain.markup
{
    public class kpiMarkupClient : kpiClient
    {
        public kpiMarkupClient(kpiDomainClient parent) : base(parent) { }
 
        /// <summary>
        /// Gets markups for several files at once and passes the parsed markup.List to handler
        /// after the call completes; a null handler throws only after the request has run.
        /// </summary>
        public async Task List(IEnumerable<Guid> fileGuidList, Action<markup.List> handler,bool onlyCurrentUser = false)
        {
            var serviceRoute = CreateDefaultRoute("host/domains/{domainKey}/files/markups/{currentUser}/list/{fileGuids=fileGuids}");
            // bool.ToString gives "True" or "False", so that text goes into the currentUser
            // segment.
            serviceRoute.AddRouteValue("currentUser", onlyCurrentUser.ToString());
            // Guids are joined in their default hyphenated form, so two files give "guid1,guid2".
            // An empty list gives an empty string, and a null list throws ArgumentNullException
            // before any request is made.
            serviceRoute.AddRouteValue("fileGuids", string.Join(",", fileGuidList));
            var markups = await CreateServiceCall(serviceRoute).Get<markup.List>();
            handler(markups);
        }
        public async Task ListMarkups(Guid fileGuid, Action<string> handler)
        {
            var serviceRoute = CreateDefaultRoute("host/domains/{domainKey}/files/{fileGuid}/markups/metadata");
            serviceRoute.AddRouteValue("fileGuid", fileGuid.ToString());
            // The metadata comes back as a raw JSON string and is passed to handler unparsed.
            var markupsJson = await CreateServiceCall(serviceRoute).Get<string>();
            handler(markupsJson);
        }
       
        /// <summary>
        /// Same as ListMarkups, but reads the route that also returns pins.
        /// </summary>
        public async Task ListMarkupsAndPins(Guid fileGuid, Action<string> handler)
        {
            var serviceRoute = CreateDefaultRoute("host/domains/{domainKey}/files/{fileGuid}/markups/metadataWithPins");
            serviceRoute.AddRouteValue("fileGuid", fileGuid.ToString());
            var markupsJson = await CreateServiceCall(serviceRoute).Get<string>();
            handler(markupsJson);
        }
       
        public async Task<string> OverwriteMarkupsAsync(Guid fileGuid, FileMarkupSource source, string fileMarkupJson)
        {
            // UnicodeEncoding writes UTF-16 little-endian with no byte order mark, so "{}" becomes
            // the four bytes 7B 00 7D 00. A null fileMarkupJson throws ArgumentNullException here.
            var bytesFromJson = new UnicodeEncoding().GetBytes(fileMarkupJson);
            var serviceRoute = CreateDefaultRoute("host/domains/{domainKey}/files/{fileGuid}/{markupSource}/markups/overwrite");
            serviceRoute.AddRouteValue("fileGuid", fileGuid.ToString());
            // The source enum goes into the route by its name, as ToString gives it.
            serviceRoute.AddRouteValue("markupSource", source.ToString());
            return await CreateServiceCall(serviceRoute).Post<string, byte[]>(bytesFromJson);
        }
       
        public async Task<string> UpdateMarkupsAsync(Guid fileGuid, FileMarkupSource source, string fileMarkupJson, long parentEntityId=0)
        {
            var bytesFromJson = new UnicodeEncoding().GetBytes(fileMarkupJson);
            var serviceRoute = CreateDefaultRoute("host/domains/{domainKey}/files/{fileGuid}/{markupSource}/markups/update/parentEntityId/{parentEntityId?}");
            serviceRoute.AddRouteValue("fileGuid", fileGuid.ToString());
            serviceRoute.AddRouteValue("markupSource", source.ToString());
            // The parent entity is attached only for positive ids, so the default 0 or any
            // negative value sends no parentEntityId option.
            if(parentEntityId > 0)
            {
                serviceRoute.AddOptionValue("parentEntityId", parentEntityId.ToString());
            }
            return await CreateServiceCall(serviceRoute).Post<string, byte[]>(bytesFromJson);
        }

        /// <summary>
        /// Posts the markup JSON as UTF-16 bytes to the collaboration update route and returns the
        /// reply string.
        /// </summary>
        public async Task<string> UpdateMarkupsCollaborationAsync(Guid fileGuid, FileMarkupSource source, string fileMarkupJson)
        {
            var bytesFromJson = new UnicodeEncoding().GetBytes(fileMarkupJson);
            var serviceRoute = CreateDefaultRoute("host/domains/{domainKey}/files/{fileGuid}/{markupSource}/markups/updateCollaboration");
            serviceRoute.AddRouteValue("fileGuid", fileGuid.ToString());
            serviceRoute.AddRouteValue("markupSource", source.ToString());
            return await CreateServiceCall(serviceRoute).Post<string, byte[]>(bytesFromJson);
        }
       
        /// <summary>
        /// Posts the navigation definition text as UTF-16 bytes for the named app and returns the
        /// parsed FileNavigationInfo.
        /// </summary>
        public async Task<FileNavigationInfo> Navigate(string appName,string navigationDefinition)
        {
            var bytesFromJson = new UnicodeEncoding().GetBytes(navigationDefinition);
            var serviceRoute = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/apps/{appName}/navigate");
            serviceRoute.AddRouteValue("appName", appName);
            return await CreateServiceCall(serviceRoute).Post<FileNavigationInfo, byte[]>(bytesFromJson); 
        }
       
        /// <summary>
        /// Returns the headered stream for one page of a file drawn with the given color palette;
        /// the page defaults to 1.
        /// </summary>
        public async Task<kpiHeaderedStream> GenerateComparisonPng(Guid fileGuid, string colorPalette, int page = 1)
        {
            var serviceRoute = CreateDefaultRoute("host/domains/{domainKey}/file/{fileGuid}/color/{colorPalette}/page/{page}");
            serviceRoute.AddRouteValue("fileGuid", fileGuid.ToString());
            // A null colorPalette throws NullReferenceException from the ToString call.
            serviceRoute.AddRouteValue("colorPalette", colorPalette.ToString());
            serviceRoute.AddRouteValue("page", page.ToString());
           return await CreateServiceCall(serviceRoute).GetHeaderedStream();
        }

        public async Task<List<alnevan.galnelio.annotations.stamps.configuration.MarkupStampInfo>> StampsToApply(MarkupStampType? type = MarkupStampType.Unknown, string appName = null)
        {
            var serviceRoute = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/markups/stamps/stampType/{stampType:int}/appName/{appName?}");
            // The stamp type is sent as its integer value. Passing an explicit null throws
            // InvalidOperationException from .Value, so only the default or a real value works.
            serviceRoute.AddRouteValue("stampType", ((int)type.Value).ToString());
            // The appName segment is marked optional and is filled only for a non-empty name.
            if (!string.IsNullOrEmpty(appName))
            {
                serviceRoute.AddRouteValue("appName", appName);
            }
            return await CreateServiceCall(serviceRoute).Get<List<MarkupStampInfo>>();
        }
       
        public async Task<MarkupDynamicStampInfo> StampForEntity(long stampId, long entityId, string entityDef = null)
        {
            // Both ids are required route parts, and entityDef is filled only when it is not null
            // or empty.
            var serviceRoute = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/markups/stamp/id/{id:long}/entityId/{entityId:long}/entityDef/{entityDef?}");
            serviceRoute.AddRouteValue("id", stampId.ToString());
            serviceRoute.AddRouteValue("entityId", entityId.ToString());
            if (!string.IsNullOrEmpty(entityDef))
            {
                serviceRoute.AddRouteValue("entityDef", entityDef);
            }
            return await CreateServiceCall(serviceRoute).Get<MarkupDynamicStampInfo>();
        }
       
        /// <summary>
        /// Posts the preferences for stamp id and returns the service's bool reply.
        /// </summary>
        public async Task<bool> UpdateStampPreferences(long id, MarkupStampPreferences preferences)
        {
            var serviceRoute = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/markups/stamps/id/{id:long}/preferences");
            serviceRoute.AddRouteValue("id", id.ToString());
            return await CreateServiceCall(serviceRoute).Post<bool, MarkupStampPreferences>(preferences);
        }
    }
}
