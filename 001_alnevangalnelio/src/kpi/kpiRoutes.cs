using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.kpi
{
    /// <summary>
    /// Every route is a public const string, so the C# compiler copies each value into every
    /// assembly that reads it; a changed path reaches a caller only after that caller is rebuilt.
    /// Placeholders use ASP.NET route template syntax: {name} is required, {name?} may be left off,
    /// {name=value} has a default, {name:long} or {name:int?} must parse as that type, and {*name}
    /// takes the rest of the path. Code that fills them in has to handle every one of these forms,
    /// because looking only for the exact text {fileGuid} will not find {fileGuid=fileGuid}. Paths
    /// have no leading slash, so they stay relative to the base address they are joined to; with
    /// System.Uri, a leading '/' would replace the base path instead of extending it.
    /// </summary>
    public static class kpiRoutes
    {
        /// <summary>
        /// Routes keyed by {domainKey}. Nested class names repeat across levels: Launch, Render,
        /// Markups, PortableViews, Users, Entities, Analytics and Internal each appear more than
        /// once. When two of them are in scope, a full path or a using alias is needed.
        /// </summary>
        public static class Domain
        {
            /// <summary>
            /// host/ routes, mostly with {domainKey} as the third segment. Some share a name and
            /// tail with a class elsewhere but differ in prefix and segment order; for example,
            /// Render.Render3dScript here is not Domain.Render.Render3dScript.
            /// </summary>
            public static class Internals
            {
                /// <summary>
                /// Every segment after download/ has a default equal to its own name, so segments
                /// can be dropped from the right. Segments are read by position, so a middle one
                /// cannot be skipped while a later one is given. For example, dropping only
                /// domainShareId still sends fileGuid, sessionToken and domainProfileKey, but
                /// domainShareId cannot be sent without all three in front of it.
                /// </summary>
                public const string DownloadByGuid = "host/domains/{domainKey}/files/download/{fileGuid=fileGuid}/{sessionToken=sessionToken}/{domainProfileKey=domainProfileKey}/{domainShareId=domainShareId}";
                /// <summary>
                /// The size variants put size/ before stream or zip, which keeps them apart from
                /// StreamByGuid and StreamZipByGuid.
                /// </summary>
                public const string StreamByGuidSize = "host/domains/{domainKey}/files/size/stream/{fileGuid=fileGuid}";
                public const string StreamZipByGuidSize = "host/domains/{domainKey}/files/size/zip/{fileGuid=fileGuid}";
                public const string StreamByGuid = "host/domains/{domainKey}/files/stream/{fileGuid=fileGuid}";
                public const string StreamZipByGuid = "host/domains/{domainKey}/files/zip/{fileGuid=fileGuid}";
                /// <summary>
                /// No file ids appear in the path, so the items to zip have to travel outside it.
                /// The References and Files forms differ only in the references/ or files/ segment,
                /// and the Chunk pair below does the same.
                /// </summary>
                public const string StreamZipByReferences = "host/domains/{domainKey}/projects/{projectId}/apps/{appName}/references/zip/stream";
                public const string StreamZipByFiles = "host/domains/{domainKey}/projects/{projectId}/apps/{appName}/files/zip/stream";
                public const string ChunkByGuid = "host/domains/{domainKey}/files/chunk/{fileGuid=fileGuid}";
                public const string ChunkZipByGuid = "host/domains/{domainKey}/files/zip/chunk/{fileGuid=fileGuid}";
                public const string ChunkZipByReferences = "host/domains/{domainKey}/projects/{projectId}/apps/{appName}/references/zip/chunk";
                public const string ChunkZipByFiles = "host/domains/{domainKey}/projects/{projectId}/apps/{appName}/files/zip/chunk";
                /// <summary>
                /// The last segment has a default, so the path may stop at direct.
                /// </summary>
                public const string ZipDirectDownload = "host/domains/{domainKey}/projects/{projectId}/apps/{appName}/files/zip/direct/{p=p}";
                /// <summary>
                /// id is required while the four segments after it have defaults, so the shortest
                /// valid form ends at exports/{id}.
                /// </summary>
                public const string DownloadExport = "host/domains/{domainKey}/exports/{id}/{fileName=fileName}/{sessionToken=sessionToken}/{domainProfileKey=domainProfileKey}/{domainShareId=domainShareId}";
                /// <summary>
                /// datasource is optional with no default and comes after two defaulted segments,
                /// so sending it requires reportGuid and fileName too.
                /// </summary>
                public const string CreateBatchForReport = "host/domains/{domainKey}/batches/createForReport/{reportGuid=reportGuid}/{fileName=fileName}/{datasource?}";
                public const string Access = "host/domains/{domainKey}/access";

                /// <summary>
                /// Declared without static, unlike its siblings, so new PortableViews() compiles.
                /// The class holds only constants, so an instance carries nothing.
                /// </summary>
                public class PortableViews
                {
                    public const string GetTemplate = "host/domains/{domainKey}/portableviews/{templateId}";
                    public const string RenderEntity = "host/domains/{domainKey}/entities/{entityId}/portableviews/{portableViewName}/dynamic/render";
                    public const string StageTemplateData = "host/domains/{domainKey}/entities/{entityId}/portableviews/templatedata";
                    /// <summary>
                    /// SaveEntityTemplateDeprecated below is this same path without
                    /// projects/{projectId}/.
                    /// </summary>
                    public const string SaveEntityTemplate = "host/domains/{domainKey}/projects/{projectId}/entities/{entityId}/portableviews/dynamic/save";

                    /// <summary>
                    /// Any reference to the constant below raises compiler warning CS0618 with this
                    /// message. Its path is SaveEntityTemplate without the projects/{projectId}/
                    /// part.
                    /// </summary>
                    [Obsolete("SaveEntityTemplate overload without the projectId parameter is only retained for backward compatibility with old hosts. It can be removed at some point after the next release (2021.3)")]
                    public const string SaveEntityTemplateDeprecated = "host/domains/{domainKey}/entities/{entityId}/portableviews/dynamic/save";
                }

                #region Authentication
                public static class Authentication
                {
                    public const string GetDefaultAuthenticationGroup = "host/domains/{domainKey}/authenticationgroups/getdefault";
                    public const string SetDefaultAuthenticationGroup = "host/domains/{domainKey}/authenticationgroups/setdefault";

                    public const string GetAuthenticationGroups = "host/domains/{domainKey}/authenticationgroups/get";
                    public const string SaveAuthenticationGroup = "host/domains/{domainKey}/authenticationgroups/save";
                    public const string RemoveAuthenticationGroup = "host/domains/{domainKey}/authenticationgroups/remove";

                    /// <summary>
                    /// Get and Save share this exact path, so only something outside the string,
                    /// such as the request method, can tell the two calls apart. A change to one
                    /// path has to be made to the other as well.
                    /// </summary>
                    public const string GetAuthenticationGroupCriteria = "host/domains/{domainKey}/authenticationgroupcriteria";
                    public const string SaveAuthenticationGroupCriteria = "host/domains/{domainKey}/authenticationgroupcriteria";

                    /// <summary>
                    /// domainUserId has a default, so the path may stop at get. The set route below
                    /// takes domainUserId and then authenticationGroupId, so the group id needs the
                    /// user id in front of it.
                    /// </summary>
                    public const string GetDomainUserAuthenticationGroup = "host/domains/{domainKey}/authenticationgroups/domainuser/get/{domainUserId=domainUserId}";
                    public const string SetDomainUserAuthenticationGroupId = "host/domains/{domainKey}/authenticationgroups/domainuser/set/{domainUserId=domainUserId}/{authenticationGroupId=authenticationGroupId}";

                    public const string GetDomainSsoConnections = "host/domains/{domainKey}/sso/connections";
                    public const string GetDomainMfaProviders = "host/domains/{domainKey}/mfa/providers";
                    public const string GetTotpMfaEnrolled = "host/domains/{domainKey}/authentication/domainuser/totp/enrolled/{domainUserId=domainUserId}";
                    public const string RemoveTotpMfaEnrollment = "host/domains/{domainKey}/authentication/domainuser/totp/remove/{domainUserId=domainUserId}";
                    /// <summary>
                    /// connectionName and username are required single segments; a raw '/' in
                    /// either would add a segment, and the path would no longer fit this template.
                    /// </summary>
                    public const string ValidateSsoToken = "host/domains/{domainKey}/sso/connections/{connectionName}/validatetoken/{username}";


                }
                #endregion Authentication

                #region Data Scope

                public static class DataScope
                {
                    /// <summary>
                    /// entityDefName and queryType both have defaults, so queryType can be sent
                    /// only together with entityDefName.
                    /// </summary>
                    public const string GetAssignedDomainEntities = "host/domains/{domainKey}/projects/{projectId}/datascope/domain/assigned/entities/get/{entityDefName=entityDefName}/{queryType=queryType}";
                    public const string UpdateAssignedDomainEntities = "host/domains/{domainKey}/projects/{projectId}/datascope/domain/assigned/entities/update";
                    public const string AddAllDomainEntities = "host/domains/{domainKey}/projects/{projectId}/datascope/domain/assigned/entities/addall";
                }

                #endregion Data Scope

                #region DataStore
                public static class DataStore
                {
                    public const string GetConfig = "host/domains/{domainKey}/datastore/config/get";
                    public const string SaveConfig = "host/domains/{domainKey}/datastore/config/save";
                    /// <summary>
                    /// Audit and RebuildApp are project-scoped, while GetConfig and SaveConfig
                    /// carry only the domain.
                    /// </summary>
                    public const string Audit = "host/domains/{domainKey}/projects/{projectId}/datastore/audit/{entityDefName=entityDefName}";
                    public const string RebuildApp = "host/domains/{domainKey}/projects/{projectId}/datastore/rebuild/{appName=appName}";
                }
                #endregion DataStore

                #region Document Tasks
                public static class DocumentTask
                {
                    public const string CheckMatch = "host/domains/{domainKey}/projects/{projectId}/documenttask/checkmatch";
                    public const string Link = "host/domains/{domainKey}/projects/{projectId}/documenttask/link";
                    public const string Unlink = "host/domains/{domainKey}/projects/{projectId}/documenttask/unlink";
                    /// <summary>
                    /// identifier comes before documentTaskTargetEntityId, so the target entity id
                    /// can be sent only with an identifier segment present.
                    /// </summary>
                    public const string Command = "host/domains/{domainKey}/projects/{projectId}/documenttask/command/{identifier=identifier}/{documentTaskTargetEntityId=documentTaskTargetEntityId}";
                }
                #endregion

                #region Embedded CPM Worksheet
                public static class EmbeddedWorksheet
                {
                    /// <summary>
                    /// GetConfigurationTypes and GetConfiguration carry project and app in the
                    /// path. SaveConfiguration, DeleteConfiguration and ProvisionTemplate carry
                    /// neither, so those ids have to travel outside the path.
                    /// </summary>
                    public const string GetConfigurationTypes = "host/domains/{domainKey}/projects/{projectId}/apps/{appName}/embeddedworksheet/getconfigurationtypes";
                    public const string GetConfiguration = "host/domains/{domainKey}/projects/{projectId}/apps/{appName}/embeddedworksheet/getconfiguration";
                    public const string SaveConfiguration = "host/domains/{domainKey}/embeddedworksheet/saveconfiguration";
                    /// <summary>
                    /// appName comes before projectId, after the action word, which reverses the
                    /// projects/{projectId}/apps/{appName} order used elsewhere. Fill by name, not
                    /// by position.
                    /// </summary>
                    public const string ValidateTemplate = "host/domains/{domainKey}/embeddedworksheet/validatetemplate/{appName}/{projectId}";
                    public const string DeleteConfiguration = "host/domains/{domainKey}/embeddedworksheet/deleteconfiguration";
                    public const string ProvisionTemplate = "host/domains/{domainKey}/embeddedworksheet/provisiontemplate";
                    /// <summary>
                    /// templateFileId comes before templateName and both have defaults, so
                    /// templateName cannot be sent alone.
                    /// </summary>
                    public const string CreateEmbeddedWorksheetBatch = "host/domains/{domainKey}/embeddedworksheet/createembeddedworksheetbatch/{templateFileId=templateFileId}/{templateName=templateName}";
                    public const string GetTemplateBatch = "host/domains/{domainKey}/embeddedworksheet/gettemplatebatch/{batchId=batchId}/{fileName=fileName}";
                    public const string SaveTemplateData = "host/domains/{domainKey}/embeddedworksheet/savetemplatedata/{batchId=batchId}/{fileName=fileName}/{templateName=templateName}";
                    public const string GetTemplateFile = "host/domains/{domainKey}/embeddedworksheet/gettemplatefile/{fileId=fileId}";
                    public const string StageEmbeddedWorksheet = "host/domains/{domainKey}/embeddedworksheet/stageembeddedworksheet/{templateFileName=templateFileName}";
                    /// <summary>
                    /// Four defaulted segments, in the order entityId, batchId, fileId,
                    /// templateFileName; each one needs all the earlier ones present.
                    /// </summary>
                    public const string SaveEmbeddedWorksheet = "host/domains/{domainKey}/embeddedworksheet/saveembeddedworksheet/{entityId=entityId}/{batchId=batchId}/{fileId=fileId}/{templateFileName=templateFileName}";
                }
                #endregion Embedded CPM Worksheet

                #region Entities

                public static class Entities
                {
                    /// <summary>
                    /// entityId must parse as a 64-bit integer, or the path does not match.
                    /// toPartitionId is an optional long, so the path may stop at move. For
                    /// example, entityId 42 with toPartitionId 7 gives .../entities/42/move/7.
                    /// </summary>
                    public const string MoveToPartition = "host/domains/{domainKey}/projects/{projectId}/entities/{entityId:long}/move/{toPartitionId:long?}";
                }

                #endregion Entities

                #region Alnevan Internal

                public static class AlnevanInternal
                {
                    /// <summary>
                    /// definition has a default, so either path may stop at createExtract or
                    /// createFromExtract.
                    /// </summary>
                    public const string CreateProjectExtract = "host/domains/{domainKey}/projects/{projectId}/createExtract/{definition=definition}";
                    public const string CreateProjectFromExtract = "host/domains/{domainKey}/projects/{projectId}/createFromExtract/{definition=definition}";

                    #region Domain Setting

                    public static class DomainSettings
                    {
                        /// <summary>
                        /// Get and Set share one path, so whatever separates them lies outside the
                        /// string. Change both together.
                        /// </summary>
                        public const string GetBoolDomainSetting = "host/domains/{domainKey}/settings/{settingName}/bool";
                        public const string SetBoolDomainSetting = "host/domains/{domainKey}/settings/{settingName}/bool";
                    }

                    #endregion Domain Setting
                }


                #endregion

                #region Notifications

                public static class Notifications
                {
                    public const string Check = "host/domains/{domainKey}/notifications/check";
                }

                #endregion

                #region Onboarding

                /// <summary>
                /// Two families of routes. Template routes are scoped by domain and project.
                /// Invitation routes sit under host/onboarding/ and carry a domain key only where
                /// it is its own segment, as in GetArtifacts and GetCompanyLogo.
                /// </summary>
                public static class Onboarding
                {
                    public const string ListTemplates = "host/domains/{domainKey}/projects/{projectId}/onboarding/templates/list";
                    /// <summary>
                    /// name has a default, so the path may stop at create.
                    /// </summary>
                    public const string CreateTemplate = "host/domains/{domainKey}/projects/{projectId}/onboarding/templates/create/{name=name}";
                    /// <summary>
                    /// invitationTemplateId is required and comes before save. name and then
                    /// isEnabled follow with defaults, so isEnabled can be sent only with name in
                    /// front of it.
                    /// </summary>
                    public const string SaveTemplate = "host/domains/{domainKey}/projects/{projectId}/onboarding/templates/{invitationTemplateId}/save/{name=name}/{isEnabled=isEnabled}";
                    public const string DeleteTemplate = "host/domains/{domainKey}/projects/{projectId}/onboarding/templates/{invitationTemplateId}/delete";
                    public const string GetTemplate = "host/domains/{domainKey}/projects/{projectId}/onboarding/templates/{invitationTemplateId}/get";
                    public const string DisableTemplate = "host/domains/{domainKey}/projects/{projectId}/onboarding/templates/{invitationTemplateId}/disable";
                    public const string EnableTemplate = "host/domains/{domainKey}/projects/{projectId}/onboarding/templates/{invitationTemplateId}/enable";



                    /// <summary>
                    /// emailAddress is a required single segment, so a raw '/' in the value would
                    /// add a segment and break the match.
                    /// </summary>
                    public const string ResolveContactByEmailAddress = "host/domains/{domainKey}/resolve/contact/{emailAddress}";
                    /// <summary>
                    /// Company names may contain '/', the character the Obsolete notes on Groups
                    /// say breaks routing. A raw one here adds a segment, and the path no longer
                    /// fits.
                    /// </summary>
                    public const string ResolveCompanyByName = "host/domains/{domainKey}/resolve/company/{companyName}";
                    public const string InviteNewPerson = "host/domains/{domainKey}/invite/person";
                    /// <summary>
                    /// searchTerms is optional; with no terms the path is host/onboarding/search.
                    /// All terms share one segment.
                    /// </summary>
                    public const string Search = "host/onboarding/search/{searchTerms?}";
                    /// <summary>
                    /// Both segments are optional and read by position, so domainKey can be sent
                    /// only after a culture code, as in
                    /// host/onboarding/artifacts/en-US/{domainKey}. A domain key sent on its own
                    /// would be read as the culture code.
                    /// </summary>
                    public const string GetArtifacts = "host/onboarding/artifacts/{cultureCode?}/{domainKey?}";
                    /// <summary>
                    /// invitationKey is required and cultureCode is optional. CompleteInvitation
                    /// below requires cultureCode instead.
                    /// </summary>
                    public const string GetExpirationDateLabel = "host/onboarding/expirationDateLabel/{invitationKey}/{cultureCode?}";
                    /// <summary>
                    /// domainKey comes after the action word rather than after domains/, and it is
                    /// required. communityKey may be left off.
                    /// </summary>
                    public const string GetCompanyLogo = "host/onboarding/companyLogo/{domainKey}/{communityKey?}";
                    public const string GetInvitation = "host/onboarding/invitation/{invitationKey}/{cultureCode?}";
                    public const string GetDefaultCompany = "host/onboarding/defaultCompany/{invitationKey}";
                    public const string UpdateInvitation = "host/onboarding/update";
                    public const string CheckDuplicateDomain = "host/onboarding/checkDuplicate/{invitationKey}";
                    public const string CompleteInvitation = "host/onboarding/complete/{invitationKey}/{cultureCode}";
                    public const string GetInvitationStatus = "host/onboarding/status/{invitationKey}";


                }

                #region OutOfOfficeSettings

                /// <summary>
                /// This class sits inside the Onboarding #region, but #region does not affect
                /// scope. It is Domain.Internals.OutOfOfficeSettings, a sibling of Onboarding.
                /// Internal.Account.OutOfOfficeSettings is a separate class.
                /// </summary>
                public static class OutOfOfficeSettings
                {
                    public const string GetOutOfOfficeSettings = "host/domains/{domainKey}/outofofficesettings/{domainUserId=domainUserId}";
                }

                #endregion OutOfOfficeSettings

                #endregion Onboarding

                #region Permissions

                public static class Permissions
                {
                    public const string GetPermissionExplorerData = "host/domains/{domainKey}/projects/{projectId}/permissions/getpermissionexplorerdata";
                    /// <summary>
                    /// operationName is a required final segment. entityId has no type constraint
                    /// here, unlike the long-constrained entity ids in Entities and Tag.
                    /// </summary>
                    public const string HasEntityAndAppOperationPermission = "host/domains/{domainKey}/projects/{projectId}/entities/{entityId}/permissions/hasentityandappoperation/{operationName}";
                }

                #endregion

                #region Prime
                /// <summary>
                /// Inside Prime, the name Domain resolves to the constant below and hides the
                /// enclosing Domain class. Code placed in this class has to write kpiRoutes.Domain
                /// to reach the class.
                /// </summary>
                public static class Prime
                {
                    /// <summary>
                    /// Domain and Direct differ only in target versus direct, and domainId has a
                    /// default in both.
                    /// </summary>
                    public const string Domain = "host/domains/{domainKey}/prime/target/{domainId=domainId}";
                    public const string Direct = "host/domains/{domainKey}/prime/direct/{domainId=domainId}";
                }
                #endregion Prime

                #region Render
                public static class Render
                {
                    /// <summary>
                    /// sessionToken and domainShareId sit between domainKey and render, ahead of
                    /// the path words. fileGuid is required here, while in
                    /// Domain.Render.Render3dScript it has a default.
                    /// </summary>
                    public const string Render3dScript = "host/domains/{domainKey}/{sessionToken}/{domainShareId}/render/3d/script/{fileGuid}";
                    /// <summary>
                    /// {*resourceFileUrl} is a catch-all and must stay the last segment, because it
                    /// takes the rest of the path, slashes included. For example,
                    /// .../stream/a/b/c.json gives resourceFileUrl the value a/b/c.json. A segment
                    /// added after it could never be matched.
                    /// </summary>
                    public const string Stream3d = "host/domains/{domainKey}/{domainShareId}/render/3d/{fileGuid}/stream/{*resourceFileUrl}";
                }
                #endregion Render

                #region Start
                public static class Start
                {
                    /// <summary>
                    /// appGroupName comes before appName and both have defaults, so appName cannot
                    /// be sent alone.
                    /// </summary>
                    public const string App = "host/domains/{domainKey}/projects/{projectId}/start/app/{appGroupName=appGroupName}/{appName=appName}";
                }
                #endregion

                #region Tag
                public static class Tag
                {
                    /// <summary>
                    /// entityId and anchorEntityId must both parse as 64-bit integers. A
                    /// non-numeric value leaves the path unmatched instead of reaching a handler.
                    /// </summary>
                    public const string GetTaggedDocuments = "host/domains/{domainKey}/projects/{projectId}/taggeddocuments/entities/{entityId:long}/anchor/{anchorEntityId:long}";
                }
                #endregion


                #region UserSettings
                /// <summary>
                /// The literal userSettings takes the slot where other host/domains routes carry
                /// {domainKey}, so these routes hold no domain key to fill.
                /// </summary>
                public static class UserSettings
                {
                    public const string GetProfiles = "host/domains/userSettings/profiles";
                    /// <summary>
                    /// entityId must parse as a 64-bit integer. searchText is optional and last, so
                    /// with no search text the path stops after the id. Offices below has the same
                    /// shape.
                    /// </summary>
                    public const string Companies = "host/domains/userSettings/profile/companies/{entityId:long}/{searchText?}";
                    public const string Offices = "host/domains/userSettings/profile/offices/{entityId:long}/{searchText?}";
                    public const string GetProfile = "host/domains/userSettings/profile/{entityId:long}";
                    public const string SaveProfile = "host/domains/userSettings/profile/save";
                }
                #endregion

                #region WorkBreakdown
                public static class Workbreakdown
                {
                    public const string ExportColumnConfiguration = "host/domains/{domainKey}/projects/{projectId}/workbreakdown/export";
                    public const string ImportColumnConfiguration = "host/domains/{domainKey}/projects/{projectId}/workbreakdown/import";
                }
                #endregion


            }

            #region Activities
            /// <summary>
            /// Project-and-app activity routes under v1/. The versioned Run and Test routes are in
            /// Activity.V1 and Activity.V2.
            /// </summary>
            public static class Activities
            {
                // serviceActivities

                /// <summary>
                /// Gets information about all Activities defined in the Project.
                /// </summary>
                public const string Info = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/activities/info";

                /// <summary>
                /// Builds the Activity's configuration data, which can then be passed to Run, uploaded to a host's file storage
                /// to be run as a Service, etc. In future APIs, this mechanism will be replaced by an SDK method that allows for
                /// more flexible options in working with Services.
                /// </summary>
                public const string Test = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/activities/test";

                /// <summary>
                /// Versions 1 and 2 of the Alnevan.Service (running Activities) are nearly identical. Instead of a ContentType of "Application/Json;Version=3.0", they use a HTTP header value of "X-Service-Version=1.0" or "X-Service-Version=2.0". The Activity run endpoints that are different for these two versions are listed, but the other ones remain unchanged.
                /// </summary>
                public static class Activity
                {
                    /// <summary>
                    /// Only V1 has AddFile; V2 has RunAdhoc, Run and Test only. After the version
                    /// prefix, the shared routes have the same path in both.
                    /// </summary>
                    public static class V1
                    {
                        /// <summary>
                        /// This method allows for testing and benchmarking of an Activity as a Service.
                        /// The form of the response depends on whether the Test argument is true or false when calling Activity.Run
                        /// </summary>
                        public const string RunAdhoc = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/activities/run";

                        /// <summary>
                        /// Run and Test put {activityName} before the action word. RunAdhoc has no
                        /// activity name and ends at activities/run. Domain.Activities.Test is a
                        /// third path, ending at activities/test.
                        /// </summary>
                        public const string Run = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/activities/{activityName}/run";

                        public const string Test = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/activities/{activityName}/test";

                        /// <summary>
                        /// fileName has a default, so the path may stop at add. The name must fit
                        /// in one segment.
                        /// </summary>
                        public const string AddFile = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/activities/{activityName}/file/add/{fileName=fileName}";
                    }

                    public static class V2
                    {
                        /// <summary>
                        /// This method allows for testing and benchmarking of an Activity as a Service.
                        /// The form of the response depends on whether the Test argument is true or false when calling Activity.Run
                        /// </summary>
                        public const string RunAdhoc = "v2/domains/{domainKey}/projects/{projectId}/apps/{appName}/activities/run";
                        public const string Run = "v2/domains/{domainKey}/projects/{projectId}/apps/{appName}/activities/{activityName}/run";
                        public const string Test = "v2/domains/{domainKey}/projects/{projectId}/apps/{appName}/activities/{activityName}/test";
                    }
                }
            }
            #endregion Activities

            #region Analytics
            public static class Analytics
            {
                public const string GetDashboardsInfo = "host/domains/{domainKey}/projects/{projectId}/analytics/dashboards/info";
                /// <summary>
                /// name is a required segment between dashboards/ and the action word;
                /// GetDashboardsInfo carries no name.
                /// </summary>
                public const string GetDashboardLastRefresh = "host/domains/{domainKey}/projects/{projectId}/analytics/dashboards/{name}/lastrefresh";
                public const string PostDashboardRefresh = "host/domains/{domainKey}/projects/{projectId}/analytics/dashboards/{name}/refresh";

            }
            #endregion Analytics

            #region Apps
            /// <summary>
            /// Info and PartitionApps both return project apps, by different paths: apps/info and
            /// admin/apps/list.
            /// </summary>
            public static class Apps
            {
                /// <summary>
                /// Gets information about all partition apps (not domain apps) in a project.
                /// </summary>
                /// <returns>Response containing App Info</returns>
                public const string Info = "v1/domains/{domainKey}/projects/{projectId}/apps/info";

                /// <summary>
                /// Gets information about the partition apps associated with the given project. Note: This only returns information for partition (operating) apps (not domain apps).  It also waits until the current project's Operation is complete before returning, which allows for the correct operation status information to always be retrieved.
                /// </summary>        
                public const string PartitionApps = "v1/domains/{domainKey}/projects/{projectId}/admin/apps/list";
                #region App

                /// <summary>
                /// Routes under projects/{projectId}/apps/{appName}. The nested PortableViews drop
                /// the app and use entities/{entityId}, and Signatures starts with v1/internal/.
                /// </summary>
                public static class App
                {
                    /// <summary>
                    /// Retrieves information about the lists available for a particular app.
                    /// </summary>
                    public const string Lists = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/lists";

                    /// <summary>
                    /// Returns the bytes associated with the given entity and Ids.
                    /// </summary>
                    public const string FileData = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/file/data/{entityId}/{fileEntityId}";

                    /// <summary>
                    /// Returns instances of Markers marking the entities having changed since the lastMarker passed
                    /// </summary>
                    public const string Markers = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/entitydefs/{entityDef}/markers/from/{lastMarker}";

                    /// <summary>
                    /// Gets the Hub Definition for an app
                    /// </summary>
                    public const string HubDef = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/hubdef";

                    /// <summary>
                    /// Retrieves all hub definitions allowed for uses in a given project
                    /// </summary>
                    public const string HubDefs = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/hubdefs";

                    /// <summary>
                    /// Retrieves the operations that are associated with an app.
                    /// </summary>
                    public const string Operations = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/operations";

                    /// <summary>
                    /// Retrieves all editable Alnevan triggers in a single app
                    /// </summary>
                    public const string Triggers = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/triggers";

                    /// <summary>
                    /// Saves an apps Alnevan triggers updating bucket, script and node configurations
                    /// </summary>
                    public const string SaveTriggers = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/triggers/save";

                    /// <summary>
                    /// Sets an AutoNumber attribute on an exisitng entity.
                    /// </summary>
                    public const string AutoNumber = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/entitydefs/{entityDef}/attributes/{attributeName}/autonumber";

                    /// <summary>
                    /// Renders a log view
                    /// </summary>
                    public const string RenderLogView = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/logviews/{identifier}/render";

                    /// <summary>
                    /// Get a app's log views
                    /// </summary>
                    public const string GetLogViews = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/logviews/get";
                    #region Extract

                    public static class Extract
                    {
                        public const string Query = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/extract/query";
                    }
                    #endregion Extract

                    #region Imports

                    /// <summary>
                    /// Status leaves out {importDef}, so it addresses a batch by batchId alone.
                    /// Process and ProcessEntity need both importDef and batchId.
                    /// </summary>
                    public static class Imports
                    {
                        /// <summary>
                        /// Uploads a file in preparation for submitting it to the app as an import
                        /// </summary>
                        public const string Upload = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/imports/{importDef}/upload/{fileName=fileName}";

                        /// <summary>
                        /// Submits an import for processing, whereby the import file (which must have preiously been uploaded) gets submitted to the app for processing
                        /// </summary>
                        public const string Process = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/imports/{importDef}/process/{batchId}";

                        /// <summary>
                        /// Submits a single, existing entity for import processing.  If that entity is the root of an entity tree, the whole tree gets processed.
                        /// </summary>
                        public const string ProcessEntity = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/imports/{importDef}/process/{batchId}/{entityId}";

                        /// <summary>
                        /// Fetches the status of a particular import's processing.  This includes things like the start/end date/time of the processing, the state, error results, etc.
                        /// </summary>
                        public const string Status = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/imports/status/{batchId}";

                        /// <summary>
                        /// Exports the data associated with an import definition
                        /// </summary>
                        public const string ExportDeprecated = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/imports/{importDef}";

                        /// <summary>
                        /// Creates an export batch file and returns the export options
                        /// </summary>
                        public const string Export = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/imports/{importDef}/export";

                        /// <summary>
                        /// Creates an export batch from a previously existing exported batch, by removing the records from the given entity Id's hierachy and creating a new batch file.
                        /// </summary>
                        public const string ExportEntity = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/imports/{importDef}/export/{entityId}";

                        /// <summary>
                        /// Saves an import definition
                        /// </summary>
                        public const string SaveImport = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/imports/save";

                        /// <summary>
                        /// Gets application import configurations
                        /// </summary>
                        public const string GetImports = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/imports/get";
                    }
                    #endregion Imports

                    #region Portable Views

                    /// <summary>
                    /// These routes have no {appName} segment even though they sit inside App.
                    /// entityId is required and untyped.
                    /// </summary>
                    public static class PortableViews
                    {
                        public const string RenderPortableView = "v1/domains/{domainKey}/projects/{projectId}/entities/{entityId}/portableviews/{viewName}/render";
                        public const string GetPortableViews = "v1/domains/{domainKey}/projects/{projectId}/entities/{entityId}/portableviews/get";
                    }

                    #endregion
                    #region Settings

                    public static class Settings
                    {
                        public const string All = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/settings/all";
                    }
                    #endregion Settings

                    #region Signatures

                    public static class Signatures
                    {
                        /// <summary>
                        /// Starts with v1/internal/ rather than v1/domains/, and needs entityId and
                        /// then envelopeId.
                        /// </summary>
                        public const string EnvelopeStatuses = "v1/internal/domains/{domainKey}/projects/{projectId}/apps/{appName}/signatures/entities/{entityId}/envelopes/{envelopeId}/statuses";
                    }
                    #endregion Signatures
                }
                #endregion App

                #region App Folder

                /// <summary>
                /// folderId is required in every route here except CopyToExtended.
                /// </summary>
                public static class AppFolder
                {
                    public const string Info = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/folders/{folderId}/info";
                    public const string Delete = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/folders/{folderId}/delete";
                    public const string MoveTo = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/folders/{folderId}/moveto/{targetFolderId=targetFolderId}";
                    public const string CopyTo = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/folders/{folderId}/copyto/{targetFolderId=targetFolderId}";
                    /// <summary>
                    /// This path has no projects/{projectId}/ and no {folderId}. Only the target
                    /// folder is in the path, so the source has to travel outside it.
                    /// </summary>
                    public const string CopyToExtended = "v1/domains/{domainKey}/apps/{appName}/folders/copyto/{targetFolderId=targetFolderId}";
                    public const string Rename = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/folders/{folderId}/rename/{newFolderName=newFolderName}";
                }
                #endregion

                #region Requests
                public static class Requests
                {
                    #region Document

                    public static class Document
                    {
                        public const string Create = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/requests/{name=name}/{hubDef=hubDef}/{documentRequest=documentRequest}/{companyId=companyId}/{contactId=contactId}/{instructions=instructions}/{allowupdates=allowupdates}";
                        public const string List = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/requests/lists";
                        public const string RequestTypes = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/request/types";
                        public const string Update = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/requests/update/{id=id}";
                    }
                    #endregion  Document
                }

                #endregion Requests
            }
            #endregion Apps

            #region Admin
            /// <summary>
            /// Subclasses differ in prefix: Analytics, Clients, Markups and Users use host/, and
            /// the rest use v1/.
            /// </summary>
            public static class Admin
            {
                #region Analytics
                /// <summary>
                /// Admin.Analytics is a separate class from Domain.Analytics. Dashboards are
                /// addressed by {id} here and by {name} there.
                /// </summary>
                public static class Analytics
                {
                    public const string Configuration = "host/domains/{domainKey}/projects/{projectId}/admin/analytics/configuration";

                    public static class Dashboard
                    {
                        public const string List = "host/domains/{domainKey}/projects/{projectId}/admin/analytics/dashboard/list";
                        public const string Save = "host/domains/{domainKey}/projects/{projectId}/admin/analytics/dashboard/save";
                        public const string Remove = "host/domains/{domainKey}/projects/{projectId}/admin/analytics/dashboard/{id}/remove";
                        public const string Refresh = "host/domains/{domainKey}/projects/{projectId}/admin/analytics/dashboard/{id}/refresh";
                        public const string DisplayOrderUp = "host/domains/{domainKey}/projects/{projectId}/admin/analytics/dashboard/{id}/displayorder/up";
                        public const string DisplayOrderDown = "host/domains/{domainKey}/projects/{projectId}/admin/analytics/dashboard/{id}/displayorder/down";
                        /// <summary>
                        /// Marked Obsolete without a message, so uses raise warning CS0612 and
                        /// point to no replacement.
                        /// </summary>
                        [Obsolete]
                        public const string Add = "host/domains/{domainKey}/projects/{projectId}/admin/analytics/dashboard/add";
                    }
                }
                #endregion

                #region Authorization
                /// <summary>
                /// Inbound and Sftp each have List, Inherit, Override and Generate; Outbound has no
                /// Generate.
                /// </summary>
                public static class Authorization
                {
                    public const string PublicKey = "v1/domains/{domainKey}/projects/{projectId}/admin/authorization/publickey";

                    #region Inbound

                    public static class Inbound
                    {
                        public static class Credentials
                        {
                            public const string List = "v1/domains/{domainKey}/projects/{projectId}/admin/authorization/inbound/credentials/list";
                            public const string Inherit = "v1/domains/{domainKey}/projects/{projectId}/admin/authorization/inbound/credentials/inherit";
                            public const string Override = "v1/domains/{domainKey}/projects/{projectId}/admin/authorization/inbound/credentials/override";
                            public const string Generate = "v1/domains/{domainKey}/projects/{projectId}/admin/authorization/inbound/credentials/generate";
                        }
                    }
                    #endregion Inbound

                    #region Outbound

                    public static class Outbound
                    {
                        public static class Credentials
                        {
                            public const string List = "v1/domains/{domainKey}/projects/{projectId}/admin/authorization/outbound/credentials/list";
                            public const string Inherit = "v1/domains/{domainKey}/projects/{projectId}/admin/authorization/outbound/credentials/inherit";
                            public const string Override = "v1/domains/{domainKey}/projects/{projectId}/admin/authorization/outbound/credentials/override";
                        }
                    }
                    #endregion Outbound

                    #region Sftp

                    public static class Sftp
                    {
                        public static class Credentials
                        {
                            public const string List = "v1/domains/{domainKey}/projects/{projectId}/admin/authorization/sftp/credentials/list";
                            public const string Inherit = "v1/domains/{domainKey}/projects/{projectId}/admin/authorization/sftp/credentials/inherit";
                            public const string Override = "v1/domains/{domainKey}/projects/{projectId}/admin/authorization/sftp/credentials/override";
                            public const string Generate = "v1/domains/{domainKey}/projects/{projectId}/admin/authorization/sftp/credentials/generate";
                        }
                    }
                    #endregion Sftp

                }
                #endregion Authorization

                #region Calendar

                public static class Calendar
                {
                    /// <summary>
                    /// Get and Update share one path. The project slot is named {partitionId}, not
                    /// {projectId}, so a filler keyed on projectId leaves it unreplaced.
                    /// </summary>
                    public const string Get = "v1/domains/{domainKey}/projects/{partitionId}/admin/calendar";
                    public const string Update = "v1/domains/{domainKey}/projects/{partitionId}/admin/calendar";
                }
                #endregion Calendar

                #region Clients

                public static class Clients
                {
                    /// <summary>
                    /// Add and RetrieveDomainClients apply to the whole domain, while Current,
                    /// Inherit and Override add projects/{projectId}/.
                    /// </summary>
                    public const string Add = "host/domains/{domainKey}/admin/clients/add";
                    public const string RetrieveDomainClients = "host/domains/{domainKey}/admin/clients";
                    public const string Current = "host/domains/{domainKey}/projects/{projectId}/admin/clients/current";
                    public const string Inherit = "host/domains/{domainKey}/projects/{projectId}/admin/clients/inherit";
                    public const string Override = "host/domains/{domainKey}/projects/{projectId}/admin/clients/override";
                }
                #endregion Clients

                #region Configuration

                public static class Configuration
                {
                    public const string Export = "v1/domains/{domainKey}/projects/{projectId}/admin/configuration/export";
                }
                #endregion Configuration

                #region Currency

                public static class Currency
                {
                    public const string Active = "v1/domains/{domainKey}/projects/{projectId}/admin/currency/rates/active";
                    public const string Import = "v1/domains/{domainKey}/projects/{projectId}/admin/currency/rates/import";
                    /// <summary>
                    /// code has a default, so the path may stop at setCurrency.
                    /// </summary>
                    public const string SetCurrency = "v1/domains/{domainKey}/projects/{projectId}/admin/currency/setCurrency/{code=code}";
                    public const string OverrideCurrency = "v1/domains/{domainKey}/projects/{projectId}/admin/currency/overrideCurrency";
                    public const string OverrideRates = "v1/domains/{domainKey}/projects/{projectId}/admin/currency/overrideRates";
                    /// <summary>
                    /// The three required segments are read in this order: ignoreTemplateDocuments,
                    /// ignoreChildWithCurrencyOverride, checkForNonZeroAmounts. None has a type
                    /// constraint, so any text matches the template.
                    /// </summary>
                    public const string HasActiveDocuments = "v1/domains/{domainKey}/projects/{projectId}/admin/currency/hasActiveDocuments/{ignoreTemplateDocuments}/{ignoreChildWithCurrencyOverride}/{checkForNonZeroAmounts}";
                }
                #endregion Currency

                #region Groups

                public static class Groups
                {
                    public const string Contacts = "v1/domains/{domainKey}/projects/{projectId}/admin/groups/contacts";
                    public const string PartitionGroups = "v1/domains/{domainKey}/projects/{projectId}/admin/groups/list";

                    public static class Group
                    {
                        /// <summary>
                        /// AddContactById and RemoveContactById take {groupId:long}, a slot that a
                        /// group name can never match.
                        /// </summary>
                        [Obsolete("GroupNames can have characters that do not work with URL routing like /")]
                        public const string AddContact = "v1/domains/{domainKey}/projects/{projectId}/admin/groups/{groupName}/addcontact/{contactEntityId=contactEntityId}";

                        [Obsolete("GroupNames can have characters that do not work with URL routing like /")]
                        public const string RemoveContact = "v1/domains/{domainKey}/projects/{projectId}/admin/groups/{groupName}/removecontact/{contactEntityId=contactEntityId}";

                        /// <summary>
                        /// groupId must parse as a 64-bit integer. contactEntityId has a default,
                        /// so the path may stop at addcontact.
                        /// </summary>
                        public const string AddContactById = "v1/domains/{domainKey}/projects/{projectId}/admin/groups/{groupId:long}/addcontact/{contactEntityId=contactEntityId}";
                        public const string RemoveContactById = "v1/domains/{domainKey}/projects/{projectId}/admin/groups/{groupId:long}/removecontact/{contactEntityId=contactEntityId}";
                    }
                }
                #endregion Groups

                #region Licenses

                /// <summary>
                /// AssignLicense, GrantLicense and RevokeLicense take productName as a required
                /// segment and end in an optional 64-bit contactId, so each may stop at assign,
                /// grant or revoke.
                /// </summary>
                public static class Licenses
                {
                    /// <summary>
                    /// Retrieves domain licenses.
                    /// </summary>
                    public const string RetrieveDomainLicenses = "v1/domains/{domainKey}/admin/licenses/retrievedomainlicenses";

                    /// <summary>
                    /// Assigns licenses to a particular domain user.
                    /// </summary>
                    public const string AssignLicenses = "v1/domains/{domainKey}/admin/licenses/assignlicenses";

                    /// <summary>
                    /// Gets all licenses for a given domain
                    /// </summary>
                    public const string GetAllLicenses = "v1/domains/{domainKey}/admin/licenses";

                    /// <summary>
                    /// Assignes a license to an existing domain user
                    /// </summary>
                    public const string AssignLicense = "v1/domains/{domainKey}/admin/licenses/{productName}/assign/{contactId:long?}";

                    /// <summary>
                    /// Grants a license to an existing domain user
                    /// </summary>
                    public const string GrantLicense = "v1/domains/{domainKey}/admin/licenses/{productName}/grant/{contactId:long?}";

                    /// <summary>
                    /// Unassigns license to an existing domain user.
                    /// </summary>
                    public const string RevokeLicense = "v1/domains/{domainKey}/admin/licenses/{productName}/revoke/{contactId:long?}";
                }
                #endregion Licenses

                #region Markups

                public static class Markups
                {
                    public const string Stamps = "host/domains/{domainKey}/projects/{projectId}/admin/markups/stamps";
                    /// <summary>
                    /// id is an optional 64-bit integer; without it the path stops at stamps/id.
                    /// </summary>
                    public const string Stamp = "host/domains/{domainKey}/projects/{projectId}/admin/markups/stamps/id/{id:long?}";
                    public const string StampAppInfo = "host/domains/{domainKey}/projects/{projectId}/admin/markups/stampAppInfo/{appName}";
                    public const string StampApps = "host/domains/{domainKey}/projects/{projectId}/admin/markups/stampApps";
                }
                #endregion Markups


                #region Media

                public static class Media
                {
                    public const string Current = "v1/domains/{domainKey}/projects/{projectId}/admin/apps/{appName}/media/current";
                    public const string Inherit = "v1/domains/{domainKey}/projects/{projectId}/admin/apps/{appName}/media/inherit";
                    public const string Override = "v1/domains/{domainKey}/projects/{projectId}/admin/apps/{appName}/media/override";
                }
                #endregion Media

                #region Users
                public static class Users
                {
                    #region Onboarding

                    public static class Onboarding
                    {
                        /// <summary>
                        /// email is a required single segment; ResolveMultiProfileUsers takes it in
                        /// the same slot.
                        /// </summary>
                        public const string ValidateEmail = "host/domains/{domainKey}/admin/users/onboarding/validateEmail/{email}";
                        public const string ResolveMultiProfileUsers = "host/domains/{domainKey}/admin/users/onboarding/ResolveMultiProfileUsers/{email}";
                        public const string GetOnboardingUsers = "host/domains/{domainKey}/admin/users/onboarding/getOnboardingUsers";
                        public const string RemoveOnboardingUsers = "host/domains/{domainKey}/admin/users/onboarding/RemoveOnboardingUsers";
                        public const string SaveOnboardingUser = "host/domains/{domainKey}/admin/users/onboarding/saveOnboardingUser";
                        public const string ProcessOnboardingUser = "host/domains/{domainKey}/admin/users/onboarding/processOnboardingUser";
                        /// <summary>
                        /// This route carries a second domain key, batchDomainKey, apart from
                        /// domainKey. The literal words batchDomainKey and batchId come before each
                        /// value.
                        /// </summary>
                        public const string ImportOnboardingUser = "host/domains/{domainKey}/admin/users/onboarding/importOnboardingUser/batchDomainKey/{batchDomainKey}/batchId/{batchId}";
                        public const string GetOnboardingUsersOperationsState = "host/domains/{domainKey}/admin/users/onboarding/getOnboardingUsersOperationsState";
                        public const string GetExcelImportTemplate = "host/domains/{domainKey}/admin/users/onboarding/getExcelImportTemplate";



                    }
                    #endregion Onboarding

                    #region Recertification

                    public static class Recertification
                    {
                        /// <summary>
                        /// Initiate and Current carry only the domain key. The other routes need
                        /// {id}, which follows recertification/ in DownloadReport and user/ in the
                        /// rest.
                        /// </summary>
                        public const string Initiate = "host/domains/{domainKey}/admin/users/recertification/initiate";
                        public const string Current = "host/domains/{domainKey}/admin/users/recertification/current";
                        public const string DownloadReport = "host/domains/{domainKey}/admin/users/recertification/{id}/downloadreport";
                        public const string User = "host/domains/{domainKey}/admin/users/recertification/user/{id}";
                        public const string UpdateApprovers = "host/domains/{domainKey}/admin/users/recertification/user/{id}/updateapprovers";
                        public const string Override = "host/domains/{domainKey}/admin/users/recertification/user/{id}/override";
                    }
                    #endregion Recertification

                    #region Settings

                    public static class Settings
                    {
                        /// <summary>
                        /// The Disable routes put domainUserId right after users/, while the
                        /// IsDisabled checks put projectId in that same position. A filler must
                        /// supply whichever name each template uses.
                        /// </summary>
                        public const string DisableAdhocEmails = "host/domains/{domainKey}/admin/users/{domainUserId}/settings/disableAdhocEmails";
                        public const string IsAdhocEmailDisabled = "host/domains/{domainKey}/admin/users/{projectId}/settings/isAdhocEmailDisabled";
                        public const string DisableOutboundEmails = "host/domains/{domainKey}/admin/users/{domainUserId}/settings/disableOutboundEmails";
                        public const string IsOutboundEmailDisabled = "host/domains/{domainKey}/admin/users/{projectId}/settings/isOutboundEmailDisabled";
                    }

                    #endregion Settings

                    #region Testing

                    public static class Testing
                    {
                        /// <summary>
                        /// username is a required segment between users/ and testing/; Info and
                        /// Impersonate differ only in the last word.
                        /// </summary>
                        public const string Info = "host/domains/{domainKey}/admin/users/{username}/testing/info";
                        public const string Impersonate = "host/domains/{domainKey}/admin/users/{username}/testing/impersonate";
                    }
                    #endregion Testing
                }
                #endregion Users


            }
            #endregion Admin

            #region Audit

            /// <summary>
            /// These routes cover the whole domain, with no project segment. The path itself
            /// chooses the event kind, not a placeholder.
            /// </summary>
            public static class Audit
            {

                public const string GetAccountEvents = "v1/domains/{domainKey}/audit/account/events";
                public const string GetGroupEvents = "v1/domains/{domainKey}/audit/group/events";
                public const string GetAppEvents = "v1/domains/{domainKey}/audit/app/events";
                public const string GetConfigurationEvents = "v1/domains/{domainKey}/audit/configuration/events";
                public const string GetAlerts = "v1/domains/{domainKey}/audit/alerts";
            }
            #endregion

            #region Calendars
            public static class Calendars
            {
                /// <summary>
                /// Only Delete carries an id in the path. This class is separate from
                /// Admin.Calendar.
                /// </summary>
                public const string Delete = "v1/domains/{domainKey}/projects/{projectId}/calendars/delete/{calendarId}";
                public const string Fetch = "v1/domains/{domainKey}/projects/{projectId}/calendars/fetch";
                public const string FetchDataSource = "v1/domains/{domainKey}/projects/{projectId}/calendars/fetchdatasource";
                public const string FetchPartition = "v1/domains/{domainKey}/projects/{projectId}/calendars/fetchpartition";
                public const string Save = "v1/domains/{domainKey}/projects/{projectId}/calendars/save";
            }
            #endregion Calendars

            #region CapitalPlan

            public static class CapitalPlan
            {
                public const string CapitalPlanInfo = "v1/domains/{domainKey}/projects/{projectId}/capitalplan/getinfo/{capitalPlanId}";
            }
            #endregion Capital Plan

            #region Cashflow Forecast
            public static class CashflowForecast
            {
                /// <summary>
                /// ownerEntityId is required and comes before the action word, and Allocations adds
                /// allocations/ after it. EarnedValue below has the same shape under earnedvalue/.
                /// </summary>
                public const string List = "v1/domains/{domainKey}/projects/{projectId}/cashflowforecast/{ownerEntityId}/list";
                public const string Save = "v1/domains/{domainKey}/projects/{projectId}/cashflowforecast/{ownerEntityId}/save";

                public static class Allocations
                {
                    public const string List = "v1/domains/{domainKey}/projects/{projectId}/cashflowforecast/{ownerEntityId}/allocations/list";
                    public const string Save = "v1/domains/{domainKey}/projects/{projectId}/cashflowforecast/{ownerEntityId}/allocations/save";
                }
            }

            #endregion Cashflow Forecast

            #region Connect

            /// <summary>
            /// Creates project links and partition links between 2 domains
            /// </summary>
            public static class Connect
            {
                /// <summary>
                /// targetDomainKey and sourceDomainKey are second domain keys, separate from
                /// {domainKey}. Each needs its own value; a filler must not copy the caller's key
                /// into both.
                /// </summary>
                public const string CreateTarget = "v1/domains/{domainKey}/projects/{projectId}/connect/create/target/{targetDomainKey}";
                public const string CreateSource = "v1/domains/{domainKey}/projects/{projectId}/connect/create/source/{sourceDomainKey}";
            }
            #endregion

            #region Contacts
            public static class Contacts
            {
                #region Companies
                /// <summary>
                /// These are all of the routes that Roll Up to "api/v1/axis/contacts/company" when uploaded into Axis
                /// </summary>
                public static class Companies
                {
                    /// <summary>
                    /// Add, Update and the certification routes carry only the domain key, so the
                    /// company to change has to travel outside the path. Further down,
                    /// GetCompanyOffices puts take before skip, the reverse of GetCompanies. Both
                    /// are optional ints read by position, so a GetCompanyOffices path with a
                    /// single 20 after offices/ reads it as take.
                    /// </summary>
                    public const string Add = "v1/domains/{domainKey}/contacts/company/add";
                    public const string Update = "v1/domains/{domainKey}/contacts/company/update";
                    public const string UpdateCertification = "v1/domains/{domainKey}/contacts/company/updateCertification";
                    public const string AddCertification = "v1/domains/{domainKey}/contacts/company/addCertification";
                    public const string RemoveCertification = "v1/domains/{domainKey}/contacts/company/removeCertification";

                    /// <summary>
                    /// Gets a list of company contacts
                    /// </summary>
                    public const string GetCompanies = "v1/domains/{domainKey}/contacts/companies/{skip:int?}/{take:int?}";

                    /// <summary>
                    /// Gets a single company
                    /// </summary>
                    public const string GetCompany = "v1/domains/{domainKey}/contacts/companies/{companyId:long}";

                    /// <summary>
                    /// Gets offices in a company
                    /// </summary>
                    public const string GetCompanyOffices = "v1/domains/{domainKey}/contacts/companies/{companyId:long}/offices/{take:int?}/{skip:int?}";
                }
                #endregion Companies

                #region Offices

                /// <summary>
                /// These are all of the routes that Roll Up to "api/v1/axis/contacts/offices" when uploaded into Axis
                /// </summary>
                public static class Offices
                {
                    /// <summary>
                    /// Offices sit under v1/domains/{domainKey}/offices/, without the contacts/
                    /// segment that Companies and People have.
                    /// </summary>
                    public const string Add = "v1/domains/{domainKey}/offices/add";
                    public const string Update = "v1/domains/{domainKey}/offices/update";
                    public const string Remove = "v1/domains/{domainKey}/offices/remove";
                    public const string SetPrimaryOffice = "v1/domains/{domainKey}/offices/setPrimary";

                    /// <summary>
                    /// Gets a single office
                    /// </summary>
                    public const string GetOffice = "v1/domains/{domainKey}/offices/{officeId:long}";
                }
                #endregion Offices

                #region People
                /// <summary>
                /// These are all of the routes that Roll Up to "api/v1/axis/contacts/people" when uploaded into Axis
                /// </summary>
                public static class People
                {
                    public const string AddFromCommunity = "v1/domains/{domainKey}/contacts/people/addFromCommunity";
                    /// <summary>
                    /// addToDomainCompany is an optional bool in the last segment, so the path may
                    /// stop at add, and only true or false text fits there. GetPeople below takes
                    /// skip, take, then searchText, so search text can be sent only after both
                    /// numbers, as in people/0/50/pipe.
                    /// </summary>
                    public const string Add = "v1/domains/{domainKey}/contacts/people/add/{addToDomainCompany:bool?}";
                    public const string Update = "v1/domains/{domainKey}/contacts/people/update";

                    /// <summary>
                    /// Gets a list of people contacts
                    /// </summary>
                    public const string GetPeople = "v1/domains/{domainKey}/contacts/people/{skip:int?}/{take:int?}/{searchText?}";

                    /// <summary>
                    /// Gets a single person
                    /// </summary>
                    public const string GetPerson = "v1/domains/{domainKey}/contacts/people/{contactId:long}";
                }
                #endregion People
            }
            #endregion Contacts

            #region Cost

            public static class Cost
            {
                public static class Calculations
                {
                    public const string GetWorkBreakdownAnalysis = "v1/domains/{domainKey}/projects/{projectId}/cost/calculations/getWorkBreakdownAnalysis";
                    public const string GetWorkBreakdownData = "v1/domains/{domainKey}/projects/{projectId}/cost/calculations/getWorkBreakdownData";
                }

                public const string GetCurrencyInfo = "v1/domains/{domainKey}/projects/{projectId}/cost/getCurrencyInfo";
            }

            #endregion

            #region Dashboards

            public static class Dashboards
            {
                /// <summary>
                /// Delete and GetInfo need dashboardId. GetPartitionInfo gives initialDashboardId a
                /// default, so that path may stop at getpartitioninfo.
                /// </summary>
                public const string Delete = "v1/domains/{domainKey}/projects/{projectId}/dashboards/delete/{dashboardId}";
                public const string GetInfo = "v1/domains/{domainKey}/projects/{projectId}/dashboards/getinfo/{dashboardId}";
                public const string GetPartitionInfo = "v1/domains/{domainKey}/projects/{projectId}/dashboards/getpartitioninfo/{initialDashboardId=initialDashboardId}";
                public const string GetWidgetData = "v1/domains/{domainKey}/projects/{projectId}/dashboards/getwidgetdata";
                public const string Save = "v1/domains/{domainKey}/projects/{projectId}/dashboards/save";
            }
            #endregion Dashboards

            #region Data
            public static class Data
            {
                /// <summary>
                /// Retrieves schema information for one or more entity definitions and attributes
                /// </summary>
                public const string EntitySchema = "v1/domains/{domainKey}/projects/{projectId}/entityschema/get";
            }
            #endregion Data

            #region Data Source (aka Fetch)

            /// <summary>
            /// Schema and SchemaGet differ only by the trailing dataSourceName; without a name, the
            /// path is Schema's.
            /// </summary>
            public static class DataSource
            {
                #region Internal

                public static class Internal
                {
                    /// <summary>
                    /// v1 Fetch
                    /// </summary>
                    public const string Fetch = "host/domains/{domainKey}/projects/{projectId}/datasource/fetch";

                    /// <summary>
                    /// Gets the datasource schema
                    /// </summary>
                    public const string Schema = "host/domains/{domainKey}/projects/{projectId}/datasource/schema";

                    /// <summary>
                    /// Gets the datasource schema by the name of the datasource
                    /// </summary>
                    public const string SchemaGet = "host/domains/{domainKey}/projects/{projectId}/datasource/schema/{dataSourceName}";
                }
                #endregion Internal
            }
            #endregion Data Source (aka Fetch)

            #region Discussion

            /// <summary>
            /// Delete, Get and Post.Delete take {id}, GetUnreadCount takes sourceRecordId and
            /// Post.MarkViewed takes discussionId, so the kind of id depends on the route.
            /// </summary>
            public static class Discussion
            {
                public const string Delete = "host/domains/{domainKey}/discussion/delete/{id}";
                public const string Get = "host/domains/{domainKey}/discussion/get/{id}";
                /// <summary>
                /// Needs both domainKey and domainCode, two separate placeholders. PublicBids uses
                /// domainCode alone.
                /// </summary>
                public const string GetSourceRecordLink = "host/domains/{domainKey}/discussion/getsourcerecordlink/{id}/{domainCode}";
                public const string GetUnreadCount = "host/domains/{domainKey}/discussion/getunreadcount/{sourceRecordId}";
                public const string Save = "host/domains/{domainKey}/discussion/save";

                public static class Post
                {
                    public const string Add = "host/domains/{domainKey}/discussion/post/add";
                    public const string Delete = "host/domains/{domainKey}/discussion/post/delete/{id}";
                    public const string MarkViewed = "host/domains/{domainKey}/discussion/post/markviewed/{discussionId}";
                    public const string Restore = "host/domains/{domainKey}/discussion/post/restore/{id}";
                }
            }
            #endregion

            #region Dynamic Lookup List

            /// <summary>
            /// lookupListName is a required single segment for both get and delete.
            /// </summary>
            public static class Dynamic
            {
                public const string GetLookupListInfo = "host/domains/{domainKey}/projects/{projectId}/dynamic/lookuplist/get/{lookupListName}";
                public const string DeleteLookupList = "host/domains/{domainKey}/projects/{projectId}/dynamic/lookuplist/delete/{lookupListName}";
            }
            #endregion

            #region Earned Value

            public static class EarnedValue
            {
                public const string List = "v1/domains/{domainKey}/projects/{projectId}/earnedvalue/{ownerEntityId}/list";
                public const string Save = "v1/domains/{domainKey}/projects/{projectId}/earnedvalue/{ownerEntityId}/save";

                public static class Allocations
                {
                    public const string List = "v1/domains/{domainKey}/projects/{projectId}/earnedvalue/{ownerEntityId}/allocations/list";
                    public const string Save = "v1/domains/{domainKey}/projects/{projectId}/earnedvalue/{ownerEntityId}/allocations/save";
                }
            }
            #endregion Earned Value

            #region Entities
            /// <summary>
            /// Separate from Domain.Internals.Entities; both constrain entityId to a 64-bit
            /// integer.
            /// </summary>
            public static class Entities
            {
                #region References

                public static class References
                {
                    public const string Add = "v1/domains/{domainKey}/projects/{projectId}/entities/{entityId:long}/references/add";
                }

                #endregion
            }
            #endregion Entities

            #region Environment Copy

            public static class EnvironmentCopy
            {
                public const string List = "host/domains/{domainKey}/environmentcopy/list";
                public const string Export = "host/domains/{domainKey}/environmentcopy/export";
                public const string Import = "host/domains/{domainKey}/environmentcopy/import";
                /// <summary>
                /// jobKey is required, while List, Export and Import carry no key.
                /// </summary>
                public const string ImportDetails = "host/domains/{domainKey}/environmentcopy/import/{jobKey}/details";
            }
            #endregion Environment Copy

            #region Event Letters

            public static class EventLetters
            {
                public const string GetConfiguration = "v1/domains/{domainKey}/projects/{projectId}/eventletters/configuration";
                public const string SaveConfiguration = "v1/domains/{domainKey}/projects/{projectId}/eventletters/configuration/save";
                public const string RemoveConfiguration = "v1/domains/{domainKey}/projects/{projectId}/eventletters/configuration/remove";
            }

            #endregion

            #region Extract

            /// <summary>
            /// RunExtract alone starts with v1/. It shares extracts/{extractName} with
            /// CreateExtract, which adds /create.
            /// </summary>
            public static class Extract
            {
                /// <summary>
                /// Gets a list of extract definitions
                /// </summary>
                public const string Definitions = "host/domains/{domainKey}/projects/{projectId}/extractdefinitions";

                /// <summary>
                /// Creates an extract based on the extract definition
                /// </summary>
                public const string CreateExtract = "host/domains/{domainKey}/projects/{projectId}/extracts/{extractName}/create";

                /// <summary>
                /// Gets the created extract reports based on the extract definition
                /// </summary>
                public const string ExtractReports = "host/domains/{domainKey}/projects/{projectId}/extracts/{extractName}/reports";

                /// <summary>
                /// Creates a CSV download file for an extract report
                /// </summary>
                public const string CreateDownloadForExtractReport = "host/domains/{domainKey}/projects/{projectId}/extracts/{extractName}/reports/{reportId}";
                /// <summary>
                /// Runs an entity-based extract in Alnevan System
                /// </summary>
                public const string RunExtract = "v1/domains/{domainKey}/projects/{projectId}/extracts/{extractName}";
            }

            #endregion

            #region File Manager
            /// <summary>
            /// Most routes here start v1/domains/{domainKey}/projects/{projectId}/filemanager/.
            /// BulkMarkers has no placeholder at all, so domain and project cannot travel in its
            /// path. FileSyncHostMarkers starts v1/fileSync/, while the other FileSync routes start
            /// fileSync/ with no version. FolderAccess and three of the Permissions routes start
            /// v2/. Routes that end in {x=x} segments, such as FolderList and FileInfo, may stop
            /// before those segments.
            /// </summary>
            public static class FileManager
            {
                /// <summary>
                /// Returns instances of FileManagerMarkers pertinent to any changes made to files or folders that happened after a given marker.
                /// </summary>
                public const string Markers = "v1/domains/{domainKey}/projects/{projectId}/filemanager/markers/from/{lastMarker}";


                /// <summary>
                /// Retrieves and returns Markers, Files and Folders in one single GET route
                /// </summary>
                public const string BulkMarkers = "v1/filemanager";

                /// <summary>
                /// Retrieves all files, markers and folders for a given project
                /// </summary>
                public const string All = "v1/domains/{domainKey}/projects/{projectId}/filemanager/all";

                /// <summary>
                /// Downloads a file from FileManager given the folderId and fileId, returning bytes
                /// </summary>
                public const string Download = "v1/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/files/{fileId}/download";

                /// <summary>
                /// Retrieves a complete list of folders and files within a given Project
                /// </summary>
                public const string ProjectList = "v1/domains/{domainKey}/projects/{projectId}/filemanager/list";

                /// <summary>
                /// Retrieves a complete list files and folders within a given root folder
                /// </summary>
                public const string FolderList = "v1/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/list/{paths=paths}";

                /// <summary>
                /// Downloads a file from FileManager given the folderId and fileId, streaming bytes to file transient
                /// </summary>
                public const string Stream = "v1/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/files/{fileId}/stream";



                /// <summary>
                /// Adds a file to a Folder, uploading the bytes with the route, returns a FileManagerFile record
                /// </summary>
                public const string AddFile = "v1/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/addfile/{fileName=fileName}";



                /// <summary>
                /// Adds a controlled file (uploads the bytes with the route, returns a FileManagerFile record)
                /// </summary>
                public const string AddControlledFile = "v1/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/addcontrolled/{fileName=fileName}/{revisionNumber=revisionNumber}/{sheetNumber=sheetNumber}";



                /// <summary>
                /// Adds a folder to a parent folder, returns a FileManagerFolder object
                /// </summary>
                public const string AddFolder = "v1/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/addfolder/{folderName=folderName}";

                /// <summary>
                /// Adds a controlled folder to a parent folder, returns a FileManagerFolder object
                /// </summary>
                public const string AddControlledFolder = "v1/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/add/controlled/{folderName=folderName}";



                /// <summary>
                /// Copies the specified file/files to targeted Folder
                /// </summary>
                public const string CopyFiles = "v1/domains/{domainKey}/projects/{projectId}/filemanager/files/copy/to/{targetFolderId=targetFolderId}";

                /// <summary>
                /// Moves the specified file/files to targeted Folder
                /// </summary>
                public const string MoveFiles = "v1/domains/{domainKey}/projects/{projectId}/filemanager/files/move/to/{targetFolderId=targetFolderId}";

                /// <summary>
                /// Extracts data from a FileManager file.
                /// </summary>
                /// <returns>Bytes</returns>
                public const string ExtractData = "v1/domains/{domainKey}/projects/{projectId}/filemanager/files/{fileId}/extract";

                /// <summary>
                /// Combines a collection of files into a single file.  Optionally deletes input files on completion.
                /// </summary>
                public const string CombineFiles = "v1/domains/{domainKey}/projects/{projectId}/filemanager/files/combine/to/{targetFolderId}/{fileName=fileName}";

                /// <summary>
                /// Renames a file
                /// </summary>
                public const string RenameFile = "v1/domains/{domainKey}/projects/{projectId}/filemanager/files/{fileId}/rename/{newFileName=newFileName}";

                /// <summary>
                /// Renames a folder
                /// </summary>
                public const string RenameFolder = "v1/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/rename/{newFolderName=newFolderName}";


                /// <summary>
                /// Checks whether or not a particular set of files and folders can be moved to a specific parent folder
                /// </summary>
                public const string TryMoveBulk = "v1/domains/{domainKey}/projects/{projectId}/filemanager/trymovebulk";

                /// <summary>
                /// Checks whether a file may be moved to a given folder, or throws an exception if it can't.
                /// </summary>
                public const string CanMoveFile = "v1/domains/{domainKey}/projects/{projectId}/filemanager/files/{fileId}/can/move/file/to/{targetFolderId=targetFolderId}";

                /// <summary>
                /// Checks whether a folder may be moved to a given folder, or throws an exception if it can't.
                /// </summary>     
                public const string CanMoveFolder = "v1/domains/{domainKey}/projects/{projectId}/filemanager/can/move/folder/to/{targetFolderId=targetFolderId}";

                /// <summary>
                /// Checks whether an individual file or folder can be renamed
                /// </summary>
                public const string CanRenameFileFolder = "v1/domains/{domainKey}/projects/{projectId}/filemanager/files/{fileId}/can/rename/{isDirectory=isDirectory}";


                /// <summary>
                /// Moves a folder to a target folder
                /// </summary>
                public const string MoveFolder = "v1/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/move/to/{targetFolderId=targetFolderId}";



                /// <summary>
                /// Permanently deletes a folder or moves it to the trash.
                /// </summary>
                public const string DeleteFolder = "v1/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/delete";

                /// <summary>
                /// Permanently deletes a file or moves it to the trash.
                /// </summary>
                public const string DeleteFile = "v1/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/files/{fileId}/delete";


                /// <summary>
                /// Retrieves information about a single folder
                /// </summary>
                public const string FolderInfo = "v1/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/info";

                /// <summary>
                /// Returns information about a file.
                /// </summary>
                public const string FileInfo = "v1/domains/{domainKey}/projects/{projectId}/filemanager/files/{fileId}/info/{links=links}/{paths=paths}";


                /// <summary>
                /// Note: not yet implemented in Axis.Host
                /// </summary>
                public const string FileSyncHostMarkers = "v1/fileSync/domains/{domainKey}/hosts/{host}/markers";

                /// <summary>
                /// Note: not yet implemented in Axis.Host.  This would retrieve all files for a project for a given FileSync host.  Currently can use FileManager.All
                /// </summary>
                public const string FileSyncAll = "fileSync/domains/{domainKey}/projects/{projectId}/filemanager/all";
                /// <summary>
                /// Note: not yet implemented in Axis.Host
                /// </summary>
                public const string FileSyncFolderList = "fileSync/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/list";
                /// <summary>
                /// Note: not yet implemented in Axis.Host.  Currently can use FileManager.Download
                /// </summary>
                public const string FileSyncStream = "fileSync/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/files/{fileId}/stream";
                /// <summary>
                /// Note: not yet implemented in Axis.Host.  Currently can use FileManager.AddFile
                /// </summary>
                public const string FileSyncAddFile = "fileSync/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/addfile/{fileName=fileName}";

                /// <summary>
                /// Checks whether a particular file is locked and cannot be modified
                /// </summary>
                public const string CheckLockedFile = "v1/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/checklockedfile/{fileName=fileName}";


                /// <summary>
                /// Sets whether or not the folder is enabled for file-sync. If false, files and folders in this project are not synchronized to the host.  Optionally sets the same value for folder contents.  (Note: when moving a folder from one project to another, this property is manually propagated through the hierarchy)
                /// </summary>
                public const string FileSyncSetFolderEnabled = "v1/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/enable/{enabled=enabled}";
                /// <summary>
                /// Sets whether or not the file is enabled for file-sync. If false, files and folders in this project are not synchronized to the host.
                /// </summary>
                public const string FileSyncSetFileEnabled = "v1/domains/{domainKey}/projects/{projectId}/filemanager/files/{fileId}/enable/{enabled=enabled}";

                /// <summary>
                /// Returns the file information to match data values of an app entity, and to match against the file manager document in the entity definition.
                /// </summary>
                public const string CompareFileInfo = "v1/domains/{domainKey}/projects/{projectId}/filemanager/entityFile/{entityfileId}/{entityDef}";

                #region FolderAccess

                /// <summary>
                /// Both routes need folderId and exist only under v2/.
                /// </summary>
                public static class FolderAccess
                {
                    public const string Get = "v2/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/access/get";
                    public const string Set = "v2/domains/{domainKey}/projects/{projectId}/filemanager/folders/{folderId}/access/set";

                }
                #endregion Folder Access

                #region Folder Permissions

                /// <summary>
                /// The first three routes are v1/ and the last three v2/. None has a folder id in
                /// the path, so the folder has to be named outside it.
                /// </summary>
                public static class Permissions
                {
                    /// <summary>
                    /// Creates a new PermissionRole on an existing folder (by path) found in the Project File Manager
                    /// </summary>
                    public const string SetPermissionsByFolderPathAndGroupName = "v1/domains/{domainKey}/projects/{projectId}/filemanager/permissions/SetPermissionsByFolderPathAndGroupName";

                    /// <summary>
                    /// Sets PermissionRole inheritance to the parent folders, clearing permission roles already set on the folder (by path) found in the Project File Manager
                    /// </summary>
                    public const string SetPermissionsToInheritByFolderPathAndGroupName = "v1/domains/{domainKey}/projects/{projectId}/filemanager/permissions/SetPermissionsToInheritByFolderPathAndGroupName";

                    /// <summary>
                    /// Gets all the PermissionRoles that are set on a folder (by path) found in the Project File Manager
                    /// </summary>
                    public const string GetOverridePermissionsByFolderPath = "v1/domains/{domainKey}/projects/{projectId}/filemanager/permissions/GetOverridePermissionsByFolderPath";

                    /// <summary>
                    /// Sets the permissions on a folder found in the Project File Manager.  If 1 or more permissions are already set on the folder, those permissions
                    /// generally override any previously set permission.
                    /// </summary>
                    public const string Set = "v2/domains/{domainKey}/projects/{projectId}/filemanager/permissions/set";

                    /// <summary>
                    /// Sets the permissions on a folder found in the Project File Manager to inherit the user's permissions to the project.  Note that this may only be on the direct children
                    /// folders of the Project Root folder.
                    /// </summary>
                    public const string Inherit = "v2/domains/{domainKey}/projects/{projectId}/filemanager/permissions/inherit";

                    /// <summary>
                    /// Gets all the PermissionRoles that are set on a folder found in the Project File Manager. 
                    /// </summary>
                    public const string Get = "v2/domains/{domainKey}/projects/{projectId}/filemanager/permissions/get";
                }
                #endregion Folder Permissions

            }


            #endregion File Manager
            #region File Repository

            /// <summary>
            /// Batch routes address the batch by {batchId}. SplitBatchFile also needs fileName,
            /// pageStart and pageEnd, all required and untyped, in that order.
            /// </summary>
            public static class FileRepository
            {
                #region Batches

                /// <summary>
                ///  Creates a new batch
                ///  return Guid (not link)
                /// </summary>
                public const string AddBatch = "v1/domains/{domainKey}/filerepository/batches/add";

                /// <summary>
                /// Adds a physical file to an existing batch. Returns null if the batch is not found.
                /// </summary>
                public const string AddBatchFile = "v1/domains/{domainKey}/filerepository/batches/{batchId}/files/add/{fileName=fileName}";

                /// <summary>
                /// Gets a list of FileRepositoryFile records in a batch.  Returns null if the batch is not found.
                /// </summary>
                public const string BatchFileList = "v1/domains/{domainKey}/filerepository/batches/{batchId}/files/list";

                /// <summary>
                /// Splits a file in the batch into the given page ranges.  The original file is replaced. Throws an exception if any file of the given name is not found or there are multiple files with the same name and pageStart/pageEnd don't make the Split opn legal.
                /// </summary>
                public const string SplitBatchFile = "v1/domains/{domainKey}/filerepository/batches/{batchId}/files/split/{fileName}/{pageStart}/{pageEnd}";

                /// <summary>
                /// Unzips a zip file in the batch
                /// </summary>
                public const string UnzipBatchFile = "v1/domains/{domainKey}/filerepository/batches/{batchId}/files/unzip/{fileName}";
                #endregion

                #region Files

                /// <summary>
                /// Returns an info blob of the files in a given zip file.
                /// </summary>
                public const string GetFilesInZip = "v1/domains/{domainKey}/filerepository/files/zip";
                #endregion Files

                #region Media

                /// <summary>
                /// Gets a media stream
                /// </summary>
                public static class Media
                {
                    /// <summary>
                    /// domainShareId comes before fileGuid in Stream and View, and both have
                    /// defaults, so fileGuid can be sent only with domainShareId in front of it.
                    /// </summary>
                    public const string Stream = "v1/domains/{domainKey}/filerepository/files/media/stream/{domainShareId=domainShareId}/{fileGuid=fileGuid}";
                    /// <summary>
                    /// This route has no {domainKey}; the literal filerepository takes the slot
                    /// other v1/domains routes give to the domain key.
                    /// </summary>
                    public const string SessionStream = "v1/domains/filerepository/files/media/sessionstream/{p=p}";
                    public const string View = "v1/domains/{domainKey}/filerepository/files/media/view/{domainShareId=domainShareId}/{fileGuid=fileGuid}";
                }

                #endregion Media
            }

            #endregion File Repository

            #region Health

            /// <summary>
            /// Under restricted/domains/{domainKey}/. Restricted below also uses restricted/ but
            /// puts the domain key elsewhere.
            /// </summary>
            public static class Health
            {
                public const string ListBackgroundEvents = "restricted/domains/{domainKey}/health/backgroundevent/list";
                public const string CancelBackgroundEvent = "restricted/domains/{domainKey}/health/backgroundevent/{key}/cancel";
                public const string ListEventLog = "restricted/domains/{domainKey}/health/eventlog/list";
                public const string EventLogCsv = "restricted/domains/{domainKey}/health/eventlog/csv";
            }

            #endregion

            #region History

            /// <summary>
            /// entityId is required, and there is no project segment.
            /// </summary>
            public static class History
            {
                public const string GetStepHistory = "v1/domains/{domainKey}/history/step/get/{entityId}";
                public const string GetEntityHistory = "v1/domains/{domainKey}/history/entity/get/{entityId}";
            }


            #endregion History

            #region HostedService

            /// <summary>
            /// hostedService is a required segment, and healthcheck is the only action.
            /// </summary>
            public static class HostedService
            {
                public const string HealthCheck = "v1/domains/{domainKey}/projects/{projectId}/hostedservice/{hostedService}/healthcheck";
            }

            #endregion

            #region Invitations

            public static class Invitations
            {
                /// <summary>
                /// appnames has a default, so the path may stop at licenserequirements. All app
                /// names share one segment.
                /// </summary>
                public const string LicenseRequirements = "host/domains/{domainKey}/projects/{projectId}/invitations/licenserequirements/{appnames=appnames}";
                /// <summary>
                /// GetDomainConfiguration and UpdateDomainConfiguration share this path, so a
                /// change to one has to go to both.
                /// </summary>
                public const string GetDomainConfiguration = "host/domains/{domainKey}/invitations/configuration";
                public const string UpdateDomainConfiguration = "host/domains/{domainKey}/invitations/configuration";
            }

            #endregion
            #region Launch
            /// <summary>
            /// Separate from Internal.Launch and kpiRoutes.Launch. offlineOnly in List has a
            /// default, so that path may stop at list.
            /// </summary>
            public static class Launch
            {
                /// <summary>
                /// Return App info for a project based on what Apps have been added. Used by SP to launch templated apps
                /// and view links to forms
                /// </summary>
                public const string List = "v1/domains/{domainKey}/projects/{projectId}/launch/list/{offlineOnly=offlineOnly}";

                /// <summary>
                /// Get the link objects that should be seeded upon startup of a Domain/Project by the Startup Worker.
                /// </summary>
                public const string StartupList = "v1/domains/{domainKey}/projects/{projectId}/launch/startuplist";
            }


            #endregion Launch

            #region Location
            #region Countries
            public static class Location
            {
                public static class Countries
                {
                    public const string List = "v1/domains/{domainKey}/countries/list";
                }
            }

            #endregion Countries
            #endregion Location

            #region Logs
            /// <summary>
            /// ApiActivity puts a session token in the path. GroupsActivity takes from, to and
            /// format in that order, all defaulted, so format needs both dates in front of it.
            /// </summary>
            public static class Logs
            {
                public const string AppsActivity = "v1/domains/{domainKey}/logs/apps/activity";
                public const string AppEvents = "v1/domains/{domainKey}/logs/apps/events";
                public const string AccountsActivity = "v1/domains/{domainKey}/logs/accounts/activity";
                public const string ApiActivity = "v1/domains/{domainKey}/logs/accounts/api/{sessionToken=sessionToken}";
                public const string GroupsActivity = "v1/domains/{domainKey}/logs/groups/activity/{from=from}/{to=to}/{format=format}";
            }
            #endregion Logs

            #region Maintenance

            public static class Maintenance
            {
                /// <summary>
                /// GetEntity covers the whole domain, with id and explicits defaulted. CreateEntity
                /// and UpdateEntity add projects/{projectId}/ and carry no id.
                /// </summary>
                public const string GetEntity = "v1/domains/{domainKey}/maintenance/entity/get/{id=id}/{explicits=explicits}";
                public const string CreateEntity = "v1/domains/{domainKey}/projects/{projectId}/maintenance/entity/create";
                public const string UpdateEntity = "v1/domains/{domainKey}/projects/{projectId}/maintenance/entity/update";
                /// <summary>
                /// identifier comes before contactEmail and both have defaults; the
                /// UpdateContributor word between them is literal.
                /// </summary>
                public const string UpdateFileContributor = "v1/domains/{domainKey}/maintenance/file/{identifier=identifier}/UpdateContributor/{contactEmail=contactEmail}";
            }
            #endregion Maintenance

            #region Markers
            /// <summary>
            /// since has a default, so the path may stop at markedProjects.
            /// </summary>
            public static class Markers
            {
                /// <summary>
                /// Gets a list of projectIds that were modified since the given Marker (DateTime)
                /// </summary>
                public const string MarkedProjects = "v1/domains/{domainKey}/projects/{projectId}/markers/markedProjects/{since=since}";
            }
            #endregion

            #region Markups
            #region Internal

            public static class Markups
            {
                /// <summary>
                /// All routes here start with host/. Most name the file by {fileGuid}, and the
                /// update routes also carry {markupSource}. List needs currentUser, while its
                /// plural fileGuids has a default.
                /// </summary>
                public static class Internal
                {
                    /// <summary>
                    /// Retrieves all markups for a set of fileGuids
                    /// </summary>
                    public const string List = "host/domains/{domainKey}/files/markups/{currentUser}/list/{fileGuids=fileGuids}";


                    /// <summary>
                    /// Retrieves all markups for a given internal fileGuid, including markups attached to pin entities
                    /// </summary>
                    public const string MetaDataWithPins = "host/domains/{domainKey}/files/{fileGuid}/markups/metadataWithPins";

                    /// <summary>
                    /// Retrieves all of the markups for a given internal fileGuid
                    /// </summary>
                    public const string MetaData = "host/domains/{domainKey}/files/{fileGuid}/markups/metadata";


                    /// <summary>
                    /// Updates all of the markups for a given internal fileGuid whose IDs are in the list
                    /// If pin entities and source are both included, pin markups have their parentEntityId updated to
                    /// reference the pin entity as appropriate.   If there are pin ids in the file, but no pin entities in
                    /// source, the associated pins are deleted.
                    /// </summary>
                    public const string UpdateMarkups = "host/domains/{domainKey}/files/{fileGuid}/{markupSource}/markups/update/parentEntityId/{parentEntityId?}";

                    /// <summary>
                    /// Overwrites all of the markups for a given internal fileGuid that don't match the list of ids (or all markups, if the id list is empty) with the given source.
                    /// If pin entities and source are both included, pin markups have their parentEntityIds set to the matching pin in the list.
                    /// If there are pin ids in the file, but no pin entities in source, the associated pins are deleted.
                    /// Placeholder pins are not deleted.
                    /// </summary>
                    public const string OverwriteMarkups = "host/domains/{domainKey}/files/{fileGuid}/{markupSource}/markups/overwrite";

                    /// <summary>
                    /// Updates the markups for a file when the collaboration performs some action other than updating the file
                    /// in it's cache (create/show/hide/delete)
                    /// </summary>
                    public const string UpdateMarkupsCollaboration = "host/domains/{domainKey}/files/{fileGuid}/{markupSource}/markups/updateCollaboration";

                    /// <summary>
                    /// Generates the png data for a comparison result
                    /// </summary>
                    public const string GenerateComparisonPng = "host/domains/{domainKey}/file/{fileGuid}/color/{colorPalette}/page/{page}";


                    /// <summary>
                    /// Get the stamps defined for the user in the current project
                    /// </summary>
                    public const string Stamps = "host/domains/{domainKey}/projects/{projectId}/markups/stamps/stampType/{stampType:int}/appName/{appName?}";

                    /// <summary>
                    /// Get the stamp info
                    /// </summary>
                    public const string StampForEntity = "host/domains/{domainKey}/projects/{projectId}/markups/stamp/id/{id:long}/entityId/{entityId:long}/entityDef/{entityDef?}";

                    /// <summary>
                    /// Save the preferences on the AppStampConfigurationApp
                    /// </summary>
                    public const string StampPreferences = "host/domains/{domainKey}/projects/{projectId}/markups/stamps/id/{id:long}/preferences";

                    /// <summary>
                    /// This is MetaData's path with /json appended.
                    /// </summary>
                    public const string MetaDataJson = "host/domains/{domainKey}/files/{fileGuid}/markups/metadata/json";

                    /// <summary>
                    /// Takes only the domain key, so the user is not carried in the path.
                    /// </summary>
                    public const string CurrentMarkupUser = "host/domains/{domainKey}/markups/currentUser";

                    public const string Navigate = "host/domains/{domainKey}/projects/{projectId}/apps/{appName}/navigate";
                }
                #endregion Internal

            }
            #endregion Markups

            #region Media
            /// <summary>
            /// Note: this must be marked as not NeedsAuthentication to work
            /// </summary>
            public static class Media
            {
                /// <summary>
                /// Gets a view for an embedded video (opened by embedded media player for a PDF markup) based upon the configuration id and Url that was saved
                /// </summary>
                public const string EmbeddedView = "v1/domain/{domainKey}/media/video/view/{type}/{mediaId}";

                /// <summary>
                /// Gets a view for a wistia video (opened by embedded media player for a PDF markup)
                /// </summary>
                public const string WistiaView = "v1/domain/{domainKey}/media/wistia/view/{wistiaId}";

                /// <summary>
                /// Gets a view for a vimeo video 
                /// </summary>
                public const string VimeoView = "v1/domain/{domainKey}/media/vimeo/view/{vimeoId}";
            }
            #endregion Media

            #region Media Manager

            /// <summary>
            /// Create and GetMetadata take the project but carry no resource id in the path.
            /// </summary>
            public static class MediaManager
            {
                /// <summary>
                /// Creates the bytes for the resource in the format specified
                /// </summary>
                public const string Create = "v1/domains/{domainKey}/projects/{projectId}/mediamanager/create";
                public const string GetMetadata = "v1/domains/{domainKey}/projects/{projectId}/mediamanager/getmetadata";
            }
            #endregion Media Manager

            #region Navigation

            public static class Navigation
            {
                public static class Internal
                {
                    /// <summary>
                    /// entityIds has a default and combine is an optional bool after it, so combine
                    /// can be sent only with the entityIds segment present, as in
                    /// .../createAnonymousLinks/{entityIds}/true. Only true or false text fits the
                    /// bool slot.
                    /// </summary>
                    public const string CreateAnonymousLinks = "host/domains/{domainKey}/navigation/createAnonymousLinks/{entityIds=entityIds}/{combine:bool?}";
                    public const string CreateNavigationLinks = "host/domains/{domainKey}/navigation/createNavigationLinks/{entityIds=entityIds}";
                }
            }
            #endregion Navigation

            #region PdfViewer
            /// <summary>
            /// Needed to remove the ugly extension method invokers so this GALNELIO can compile for NetStandard Devices
            /// <para/>
            /// See: PdfViewerExtensions for more information
            /// </summary>
            public static class PdfViewer
            {
                /// <summary>
                /// Service is the base path for every other route in this class; each adds one
                /// action word after pdfviewer. ASP.NET routing compares literal segments without
                /// regard to case, so the mixed case of those words does not affect matching.
                /// </summary>
                public const string Service = "v1/domains/{domainKey}/shares/{domainShareId}/pdfviewer";

                public const string Bookmarks = "v1/domains/{domainKey}/shares/{domainShareId}/pdfviewer/Bookmarks";
                public const string Download = "v1/domains/{domainKey}/shares/{domainShareId}/pdfviewer/Download";
                public const string ExportAnnotations = "v1/domains/{domainKey}/shares/{domainShareId}/pdfviewer/ExportAnnotations";

                public const string ExportFormFields = "v1/domains/{domainKey}/shares/{domainShareId}/pdfviewer/ExportFormFields";
                public const string ImportAnnotations = "v1/domains/{domainKey}/shares/{domainShareId}/pdfviewer/ImportAnnotations";

                public const string ImportFormFields = "v1/domains/{domainKey}/shares/{domainShareId}/pdfviewer/ImportFormFields";
                public const string Load = "v1/domains/{domainKey}/shares/{domainShareId}/pdfviewer/Load";
                public const string PrintImages = "v1/domains/{domainKey}/shares/{domainShareId}/pdfviewer/PrintImages";
                public const string RenderAnnotationComments = "v1/domains/{domainKey}/shares/{domainShareId}/pdfviewer/RenderAnnotationComments";
                public const string RenderPdfPages = "v1/domains/{domainKey}/shares/{domainShareId}/pdfviewer/RenderPdfPages";
                public const string RenderThumbnailImages = "v1/domains/{domainKey}/shares/{domainShareId}/pdfviewer/RenderThumbnailImages";
                public const string Unload = "v1/domains/{domainKey}/shares/{domainShareId}/pdfviewer/Unload";
            }
            #endregion PdfViewer

            #region ProjectDirectory

            public static class ProjectDirectory
            {
                /// <summary>
                /// selectedGroups has a default, so the path may stop at contactsfromgroup.
                /// </summary>
                public const string ContactsFromGroup = "v1/domains/{domainKey}/projects/{projectId}/projectdirectory/contactsfromgroup/{selectedGroups=selectedGroups}";
            }
            #endregion ProjectDirectory

            #region Projects
            /// <summary>
            /// NavigationChildren, IsCopyMovePartitionValid and Start use host/, and the rest v1/.
            /// Info and LegacyInfo differ only by the extra projects/ segment.
            /// IsCopyMovePartitionValid takes the source and then the target, both 64-bit integers,
            /// with no {projectId}.
            /// </summary>
            public static class Projects
            {
                /// <summary>
                /// Gets info about the current project
                /// </summary>
                public const string Info = "v1/domains/{domainKey}/projects/{projectId}/info";

                /// <summary>
                /// Gets info about the current project
                /// </summary>
                public const string OpenInfo = "v1/domains/{domainKey}/projects/{projectId}/openinfo";

                /// <summary>
                /// Gets info about the current project and all child projects.
                /// (This method is for backwards compatibility.  Please call the Info method instead.  It has been moved under the projects route without without the projects.)
                /// </summary>
                public const string LegacyInfo = "v1/domains/{domainKey}/projects/{projectId}/projects/info";


                /// <summary>
                /// Retrieves information about the direct child projects of a given projects
                /// </summary>
                public const string Children = "v1/domains/{domainKey}/projects/{projectId}/projects/children";


                /// <summary>
                /// Retrieves information about all of the projects that are templates.
                /// </summary>
                public const string Templates = "v1/domains/{domainKey}/projects/templates";



                /// <summary>
                /// Returns the child projects of the given project, along with some other minor details;
                /// </summary>
                public const string NavigationChildren = "host/domains/{domainKey}/projects/{projectId}/navigationChildren";


                /// <summary>
                /// Determines whether copying the source to a target should be allowed, or throw an exception
                /// </summary>
                public const string IsCopyMovePartitionValid = "host/domains/{domainKey}/projects/isCopyMovePartitionValid/{sourcePartitionId:long}/{targetPartitionId:long}";

                /// <summary>
                /// Starts the given project. This method deletes certain entities, sets the project state to True, and sets provisional documents to matched.
                /// </summary>
                public const string Start = "host/domains/{domainKey}/projects/{projectId}/start";


                /// <summary>
                /// Archives given project. For standalone projects, this sets the archive state to true. For project with child domain partitions, passing in included set to false 
                /// will archive ONLY the domain partition project. Passing in included set to true will archive all child domain partition projects and create a SCHD set of the 
                /// primary domain partition project and all of its children migrated to ARCH.
                /// </summary>
                public const string Archive = "v1/domains/{domainKey}/projects/{projectId}/archive/{includeChildDomainPartitions=includeChildDomainPartitions}";
            }
            #endregion Projects

            #region QR Code Manager

            /// <summary>
            /// Assign needs checkExisting, a required untyped segment. GenerateCode and
            /// PrintQRCodeToPDF each need environment and one more required segment, in the order
            /// shown.
            /// </summary>
            public static class QRCodeManager
            {
                /// <summary>
                /// Assigns a QR code for an existing entity.
                /// </summary>
                public const string Assign = "v1/domains/{domainKey}/projects/{projectId}/QRCodeManager/assign/{checkExisting}";
                /// <summary>
                /// link has a default, so the path may stop at process. A link containing '/' would
                /// not stay in one segment.
                /// </summary>
                public const string Process = "v1/domains/{domainKey}/projects/{projectId}/QRCodeManager/process/{link=link}";
                public const string GenerateCode = "v1/domains/{domainKey}/projects/{projectId}/QRCodeManager/gencode/{environment}/{entityDef}";
                public const string PrintQRCodeToPDF = "v1/domains/{domainKey}/projects/{projectId}/QRCodeManager/printqrcodetopdf/{environment}/{printlayout}";
            }
            #endregion QR Code Manager

            #region Query
            public static class Query
            {
                /// <summary>
                /// Ends at projects/{projectId}/test with no query/ segment, so it does not share a
                /// path with AdHocQuery.
                /// </summary>
                public const string Test = "v1/domains/{domainKey}/projects/{projectId}/test";

                #region V1

                /// <summary>
                /// V1 and V2 AdHocQuery differ only in the v1/ or v2/ prefix, and each returns the
                /// response shape described on it.
                /// </summary>
                public static class V1
                {
                    /// <summary>
                    /// Runs an ad-hoc query defined through XML or through code on the specified project as specified by the request
                    /// Response object will be an object with:
                    /// Condition - the safe condition string that was created for the server side query
                    /// Rows - an IList ListView with each entity information returned by projectQuery which are dynamic objects.
                    /// 	Entity - The DTO for each entity
                    /// 	EntityId - Id for the entity
                    /// 	EntityDef - The entity definition
                    /// 	Status - entity instance status
                    /// 	State - entity instance state
                    /// 	Title - Team view title of the entity instance
                    /// 	PartitionId - partition id
                    /// 	PartitionTitle - partition title
                    /// 	AppName - The app that this entity belogs to.
                    /// 	AppDisplayName - Display name related to the app.
                    /// </summary>
                    public const string AdHocQuery = "v1/domains/{domainKey}/projects/{projectId}/query";
                }
                #endregion V1

                #region V2

                public static class V2
                {
                    /// <summary>
                    /// Runs an ad-hoc query defined through XML or through code on the specified project as specified by the request
                    /// Response object will be an IList of AdHocQueryResult with:
                    /// Title - Team view title of the entity instance (entity definition type)
                    /// Attributes - A dictionary with each attributes DisplayName as the key and an object containing Attribute =The name of the attribute, Value = value for the attribute.
                    /// </summary>
                    public const string AdHocQuery = "v2/domains/{domainKey}/projects/{projectId}/query";
                }
                #endregion V2
            }
            #endregion Query

            #region Queue
            /// <summary>
            /// AppDelegate Queue
            /// </summary>
            public static class Queue
            {
                /// <summary>
                /// Gets the list of jobs running in the currently executing AppDelegate.
                /// </summary>                
                public const string Current = "v1/domains/{domainKey}/queue/current";

                /// <summary>
                /// Gets the list of partition copy jobs that have recently completed. Only copy jobs completed in the last five minutes are included in the response.
                /// </summary>
                public const string RecentCompletedPartitionCopies = "v1/domains/{domainKey}/queue/recent/partition/copy";
            }
            #endregion

            #region Render

            /// <summary>
            /// Render3d and Render3dSource default every segment after 3d/ or 3d/source/, in the
            /// order domainProfileKey, domainShareId, appName, fileGuid. fileGuid can therefore be
            /// sent only with all three earlier segments present. Stream3d ends in a catch-all,
            /// which must stay last.
            /// </summary>
            public static class Render
            {
                #region 3D

                /// <summary>
                /// Streams a 3d(xml json) translation file. This will stream the file from the axis host but if the file does not exist it will queue it up to be converted. Until the conversion is finished it
                /// will stream back a resubmit json response.
                /// </summary>
                public const string Render3d = "v1/domains/{domainKey}/render/3d/{domainProfileKey=domainProfileKey}/{domainShareId=domainShareId}/{appName=appName}/{fileGuid=fileGuid}";

                /// <summary>
                /// Streams any source file (pdf,dwg,etc) used to generate the actual 3d files we use after it has been imported into NPE and has a guid
                /// </summary>
                public const string Render3dSource = "v1/domains/{domainKey}/render/3d/source/{domainProfileKey=domainProfileKey}/{domainShareId=domainShareId}/{appName=appName}/{fileGuid=fileGuid}";

                /// <summary>
                /// Creates the javascript 3d API that connects the standalone viewer with a host page
                /// </summary>
                public const string Render3dScript = "v1/domains/{domainKey}/render/3d/script/{fileGuid=fileGuid}";

                /// <summary>
                /// Streams the 3d files related to a single source/render result.  Can handle a bunch of file types like little xml files related to a source file, the
                /// drc geometry and json file geometry, and the svf/png files that are created by autodesks converter.
                /// takes the resource file url
                /// </summary>
                public const string Stream3d = "v1/domains/{domainKey}/render/3d/{fileGuid}/stream/{*resourceFileUrl}";
                #endregion 3D

                /// <summary>
                /// Resubmit a file to be rendered.
                /// </summary>
                public const string Resubmit = "v1/domains/{domainKey}/render/files/{fileGuid}/resubmit";

                /// <summary>
                /// Retrieves the viewables associated with a model derivative files.
                /// This is used with the viewer to get the necessary 3d related files based on the viewable id.
                /// </summary>
                public const string Viewables = "v1/domains/{domainKey}/render/3d/viewables/{fileGuid}";

                /// <summary>
                /// Retrieves the translated resource strings used by the 3d viewer for user actions.
                /// This is passed into the startapp method to render the translations correctly.
                /// </summary>
                public const string ResourceStrings = "v1/domains/{domainKey}/render/3d/resourceStrings";

                /// <summary>
                /// Renders media player launch code
                /// </summary>
                public const string RenderMediaPlayer = "v1/domains/render/media/mediaplayer/{p=p}";
            }
            #endregion Render Service

            #region Reports

            /// <summary>
            /// ExportSourceData takes eight defaulted segments after sourcedata/: sessionToken,
            /// domainProfileKey, domainShareId, appName, reportGuid, dataSourceName, reportName,
            /// includeReportContent. ExportCsv, ExportXlsx and ExportTxt take six: the same list
            /// without appName and dataSourceName. Filling those three by position from the
            /// ExportSourceData list would put reportGuid's value in the fourth slot where appName
            /// sits, so fill by name.
            /// </summary>
            public static class Reports
            {
                /// <summary>
                /// Exports report source data using a report's data source definition and optional filter when the include argument is true.
                /// </summary>
                public const string ExportSourceData = "v1/domains/{domainKey}/projects/{projectId}/reports/sourcedata/{sessionToken=sessionToken}/{domainProfileKey=domainProfileKey}/{domainShareId=domainShareId}/{appName=appName}/{reportGuid=reportGuid}/{dataSourceName=dataSourceName}/{reportName=reportName}/{includeReportContent=includeReportContent}";

                /// <summary>
                /// Exports a report to the CSV format (currently including both the source data and filter URL fragment).
                /// </summary>
                public const string ExportCsv = "v1/domains/{domainKey}/projects/{projectId}/reports/csv/{sessionToken=sessionToken}/{domainProfileKey=domainProfileKey}/{domainShareId=domainShareId}/{reportGuid=reportGuid}/{reportName=reportName}/{includeReportContent=includeReportContent}";

                /// <summary>
                /// Exports a report to the XLSX format (currently including both the source data and filter URL fragment).
                /// </summary>
                public const string ExportXlsx = "v1/domains/{domainKey}/projects/{projectId}/reports/xlsx/{sessionToken=sessionToken}/{domainProfileKey=domainProfileKey}/{domainShareId=domainShareId}/{reportGuid=reportGuid}/{reportName=reportName}/{includeReportContent=includeReportContent}";

                /// <summary>
                /// Exports report to the TXT format (currently including both the source data and filter URL fragment).
                /// </summary>
                public const string ExportTxt = "v1/domains/{domainKey}/projects/{projectId}/reports/txt/{sessionToken=sessionToken}/{domainProfileKey=domainProfileKey}/{domainShareId=domainShareId}/{reportGuid=reportGuid}/{reportName=reportName}/{includeReportContent=includeReportContent}";

                /// <summary>
                /// reportName is required, between legacy/ and render.
                /// </summary>
                public const string RenderLegacyReport = "v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/reports/legacy/{reportName}/render";

                /// <summary>
                /// reportId must parse as a 64-bit integer; the path uses report/ in the singular
                /// and has no project segment.
                /// </summary>
                public const string GetReportDefinitionById = "v1/domains/{domainKey}/report/{reportId:long}/definition";
                #region Report Design

                /// <summary>
                ///  Design
                /// </summary>
                public static class Design
                {
                    public const string EntitySchemas = "v1/domains/{domainKey}/report/design/entityschemas";
                }
                #endregion Design

                #region Internal

                /// <summary>
                /// partitionId (an optional 64-bit integer) and hubDef (optional) come in that
                /// order here, and GetReportRunInfo adds an optional long entityId after them.
                /// Segments are read by position, so entityId needs partitionId and hubDef in front
                /// of it, and hubDef needs partitionId.
                /// </summary>
                public static class Internal
                {
                    /// <summary>
                    ///  Gets a list of reports for a given AppName
                    /// </summary>
                    public const string GetAppReports = "host/domains/{domainKey}/projects/{projectId}/apps/{appName}/reports/{partitionId:long?}/{hubDef?}";

                    /// <summary>
                    /// Returns a JSON object containing a list of parameters and their types that the query of a report uses."
                    /// </summary>
                    public const string GetReportRunInfo = "host/domains/{domainKey}/projects/{projectId}/apps/{appName}/reportSchema/{reportName=reportName}/{partitionId:long?}/{hubDef?}/{entityId:long?}";

                    /// <summary>
                    /// Returns execution info for a report, including the JSON render info and the report data
                    /// </summary>
                    public const string GetReportData = "host/domains/{domainKey}/projects/{projectId}/apps/{appName}/reportData/{reportName=reportName}/{partitionId:long?}/{hubDef?}";

                    #region ReportManager

                    /// <summary>
                    /// These routes sit in Reports.Internal but use v1/. CompanyLogo defaults
                    /// reportName and then appName.
                    /// </summary>
                    public static class ReportManager
                    {
                        /// <summary>
                        /// Returns a logo appropriate for use by reports for a consumer company.
                        /// </summary>
                        public const string CompanyLogo = "v1/domains/{domainKey}/projects/{projectId}/reports/reportmanager/companylogo/{reportName=reportName}/{appName=appName}";

                        /// <summary>
                        /// Returns a logo appropriate for use by reports for a given project
                        /// </summary>    
                        public const string ProjectLogo = "v1/domains/{domainKey}/projects/{projectId}/reports/reportmanager/projectlogo";

                        public static class AppContainer
                        {
                            /// <summary>
                            /// reportmanager/ follows the project directly, without the reports/
                            /// segment the other ReportManager routes have.
                            /// </summary>
                            public const string List = "v1/domains/{domainKey}/projects/{projectId}/reportmanager/appcontainer/list";
                        }
                    }
                    #endregion Report Manager

                    #region Subscription

                    /// <summary>
                    /// Default and List take reportName, reportId and hubDef, all defaulted, in
                    /// that order. Delete and ListHistory need subscriptionId.
                    /// </summary>
                    public static class Subscription
                    {
                        /// <summary>
                        /// Retrieves an app's default subscription"
                        /// </summary>
                        public const string Default = "v1/domains/{domainKey}/projects/{projectId}/reports/subscriptions/default/{reportName=reportName}/{reportId=reportId}/{hubDef=hubDef}";

                        /// <summary>
                        /// Retrieves a list of subscriptions"
                        /// </summary> 
                        public const string List = "v1/domains/{domainKey}/projects/{projectId}/reports/subscriptions/list/{reportName=reportName}/{reportId=reportId}/{hubDef=hubDef}";

                        /// <summary>
                        /// Saves a report subscription"
                        /// </summary> 
                        public const string Save = "v1/domains/{domainKey}/projects/{projectId}/reports/subscriptions/save";

                        /// <summary>
                        /// Deletes an existing subscription"
                        /// </summary> 
                        public const string Delete = "v1/domains/{domainKey}/projects/{projectId}/reports/subscriptions/{subscriptionId}/delete";

                        /// <summary>
                        /// Retrieves a list of subscription history"
                        /// </summary> 
                        public const string ListHistory = "v1/domains/{domainKey}/projects/{projectId}/reports/subscriptions/{subscriptionId}/history/list";
                    }
                    #endregion Subscription
                }
                #endregion Internal
            }
            #endregion Report Service


            #region Restricted

            /// <summary>
            /// Create has no placeholder. ExtendLicenseDates puts {domainKey} right after
            /// restricted/, without domains/.
            /// </summary>
            public static class Restricted
            {
                public const string Create = "restricted/domain/create";
                public const string ExtendLicenseDates = "restricted/{domainKey}/license/extend";
            }
            #endregion Restricted

            #region Search
            public static class Search
            {
                public static class Internal
                {
                    /// <summary>
                    /// Retrieves a list of domain apps in a single call
                    /// </summary>
                    public const string AppList = "v1/domains/{domainKey}/search/apps/list";
                }
            }
            #endregion Search

            #region Shares
            /// <summary>
            /// List defaults companyEntityId and then domainPartitionId, so a partition filter
            /// needs a company segment in front of it. Start has no project segment.
            /// </summary>
            public static class Shares
            {
                /// <summary>
                /// Return list of shared projects that are current user's and are not ended. Optionally filters by a company contact id and a domain's partition id.
                /// </summary>
                public const string List = "v1/domains/{domainKey}/projects/{projectId}/shares/list/{companyEntityId=companyEntityId}/{domainPartitionId=domainPartitionId}";

                /// <summary>
                /// End the share... which is just updating the EndDate and IsCancelled fields on the DomainShare entity
                /// </summary>
                public const string End = "v1/domains/{domainKey}/projects/{projectId}/shares/{shareId}/end";

                /// <summary>
                /// Start a share.
                /// </summary>
                public const string Start = "v1/domains/{domainKey}/shares/start";

            }
            #endregion Shares

            #region Snapshot
            public static class Snapshot
            {
                /// <summary>
                /// Determines if a project has a license to generate a snapshot.
                /// </summary>
                public const string HasLicense = "v1/domains/{domainKey}/projects/{projectId}/snapshot/licensed/get";

                /// <summary>
                /// Returns a list of entities that require a docref app
                /// </summary>
                public const string GetApps = "v1/domains/{domainKey}projects/{projectId}/snapshot/apps/get";


                #region Manifest

                /// <summary>
                /// Gets the entity ids for all of the project's entities that have EntityDefName = given arg
                /// </summary>
                public const string GetEntityIds = "v1/domains/{domainKey}/projects/{projectId}/snapshot/partition/{partitionId}/manifest/{entityDef}/get";

                /// <summary>
                /// ids has a default, so the path may stop after entityDef. partitionId and
                /// entityDef are required.
                /// </summary>
                public const string GetManifestDocuments = "v1/domains/{domainKey}/projects/{projectId}/snapshot/partition/{partitionId}/manifest/{entityDef}/{ids=ids}";

                /// <summary>
                /// Same as above but uses the project id returned in the session rather than one of the asset's partition id.
                /// </summary>
                public const string LegacyGetManifestDocuments = "v1/domains/{domainKey}projects/{projectId}/snapshot/manifest/{entityDef}/{skipEntities}/{takeEntities}/get";

                #endregion Manifest

                #region Document

                /// <summary>
                /// Returns a portable view data blob
                /// </summary>
                public const string GetPortableViewData = "v1/domains/{domainKey}projects/{projectId}/snapshot/document/portableview/{enitityId}/{name}/get";

                /// <summary>
                /// Returns reference xml data blob
                /// </summary>
                public const string GetReferenceData = "v1/domains/{domainKey}projects/{projectId}/snapshot/document/reference/{enitityId}/get";

                /// <summary>
                /// Returns the entity xml data blob
                /// </summary>
                public const string GetEntityData = "v1/domains/{domainKey}projects/{projectId}/snapshot/document/entity/{enitityId}/get";

                #endregion Document
                #region Archive

                /// <summary>
                /// Status and Fetch both need {key}, and Create carries none in the path.
                /// </summary>
                public static class Archive
                {
                    /// <summary>
                    /// Creates an archive based on the project
                    /// </summary>
                    public const string Create = "v1/domains/{domainKey}/projects/{projectId}/snapshot/archive/create";

                    /// <summary>
                    /// Gets the archive status
                    /// </summary>
                    public const string Status = "v1/domains/{domainKey}/projects/{projectId}/snapshot/archive/{key}/status";

                    /// <summary>
                    /// Gets the archive file
                    /// </summary>
                    public const string Fetch = "v1/domains/{domainKey}/projects/{projectId}/snapshot/archive/{key}/fetch";
                }
                #endregion Archive

            }
            #endregion Snapshot

            #region StartupApps

            public static class StartupApps
            {
                public const string Add = "v1/domains/{domainKey}/projects/{projectId}/startupapps/add";
                public const string List = "v1/domains/{domainKey}/projects/{projectId}/startupapps/list";
                public const string Remove = "v1/domains/{domainKey}/projects/{projectId}/startupapps/remove";
            }
            #endregion StartupApps
            #region Users

            /// <summary>
            /// Invite and Remove end in an optional 64-bit contactId, so either may stop at invite
            /// or remove. Get takes skip, then take, as optional Int32 values, so a take needs a
            /// skip in front of it, as in users/0/25. A value above 2147483647 fails the int
            /// constraint and the path does not match.
            /// </summary>
            public static class Users
            {
                /// <summary>
                /// Invites a given contact to the project.
                /// </summary>
                public const string Invite = "v1/domains/{domainKey}/users/invite/{contactId:long?}";

                /// <summary>
                /// Remove a given person from the project.
                /// </summary>
                public const string Remove = "v1/domains/{domainKey}/users/remove/{contactId:long?}";

                /// <summary>
                /// Gets a list of users (contacts) that have been invited to a project.
                /// </summary>
                public const string Get = "v1/domains/{domainKey}/users/{skip:int?}/{take:int?}";
            }

            #endregion                

            #region Utility
            public static class Utility
            {
                #region MsProject
                public static class MsProject
                {
                    #region Tasks

                    public static class Tasks
                    {
                        /// <summary>
                        /// Extracts a MS Project file containing tasks for input into the editor.
                        /// </summary>
                        public const string Extract = "v1/domains/{domainKey}/utility/msproject/tasks/extract";
                    }
                    #endregion Tasks
                }
                #endregion MsProject

            }
            #endregion Utility

            #region WorkBreakdown
            /// <summary>
            /// ListAll, ListActivities, ListSummaries and ItemInfo end in a defaulted units
            /// segment, so each may stop before it. ItemAdd takes itemKey, description,
            /// budgetEstimatedQuantity and budgetEstimatedUnitValue in that order, all defaulted,
            /// so the unit value needs the other three in front of it.
            /// </summary>
            public static class WorkBreakdown
            {
                #region CostBreakdown

                /// <summary>
                /// Report, Generate, Download and Export.Excel need reportId, while Run and Delete
                /// carry none. Projects needs allDescendants, a required untyped segment.
                /// </summary>
                public static class CostBreakdown
                {
                    public const string Configuration = "v1/domains/{domainKey}/projects/{projectId}/workbreakdown/costbreakdown/configuration";
                    public const string Projects = "v1/domains/{domainKey}/projects/{projectId}/workbreakdown/costbreakdown/projects/{allDescendants}";
                    public const string Reports = "v1/domains/{domainKey}/projects/{projectId}/workbreakdown/costbreakdown/reports";
                    public const string Report = "v1/domains/{domainKey}/projects/{projectId}/workbreakdown/costbreakdown/reports/{reportId}";
                    public const string Run = "v1/domains/{domainKey}/projects/{projectId}/workbreakdown/costbreakdown/run";
                    public const string Generate = "v1/domains/{domainKey}/projects/{projectId}/workbreakdown/costbreakdown/generate/{reportId}";
                    public const string Download = "v1/domains/{domainKey}/projects/{projectId}/workbreakdown/costbreakdown/download/{reportId}";
                    public const string Delete = "v1/domains/{domainKey}/projects/{projectId}/workbreakdown/costbreakdown/delete";

                    public static class Export
                    {
                        public const string Excel = "v1/domains/{domainKey}/projects/{projectId}/workbreakdown/costbreakdown/export/excel/{reportId}";
                    }
                }
                #endregion Cost breakdown


                /// <summary>
                /// Lists all of the WorkBreakdownItems for a project.
                /// </summary>               
                public const string ListAll = "v1/domains/{domainKey}/projects/{projectId}/workbreakdown/items/list/all/{units=units}";

                /// <summary>
                /// Lists the WorkBreakdownItems for a Project where Type = Activity.
                /// </summary>
                public const string ListActivities = "v1/domains/{domainKey}/projects/{projectId}/workbreakdown/items/list/activities/{units=units}";

                /// <summary>
                /// Lists the WorkBreakdwonItems for a Project where Type = Summary.
                /// </summary>
                public const string ListSummaries = "v1/domains/{domainKey}/projects/{projectId}/workbreakdown/items/list/summaries/{units=units}";

                /// <summary>
                /// Adds a PlanWorkBreakdwonItem to the planning project according to the parameters.
                /// </summary>
                public const string ItemAdd = "v1/domains/{domainKey}/projects/{projectId}/workbreakdown/items/add/{itemKey=itemKey}/{description=description}/{budgetEstimatedQuantity=budgetEstimatedQuantity}/{budgetEstimatedUnitValue=budgetEstimatedUnitValue}";

                /// <summary>
                /// Gets information about a single WorkBreakdownItem in a Project.
                /// </summary>
                public const string ItemInfo = "v1/domains/{domainKey}/projects/{projectId}/workbreakdown/items/{entityId}/info/{units=units}";

                /// <summary>
                /// Deletes a WorkBreakdwonItem from the planning project.
                /// </summary>
                public const string ItemDelete = "v1/domains/{domainKey}/projects/{projectId}/workbreakdown/items/{entityId}/delete";

                /// <summary>
                /// Maps the PlanWorkBreakdownItems and Segments like Cost Codes that were defined in an NPE project that uses a given MapSegmentDefinition.
                /// </summary>
                public const string MapSegmentDefinition = "v1/domains/{domainKey}/projects/{projectId}/workbreakdown/mapsegmentdefinition";
            }
            #endregion WorkBreakdown
        }

        /// <summary>
        /// Routes not tied to a single domain, mostly under host/account/ and v1/account/.
        /// {domainKey} appears only where a route also names a domain.
        /// </summary>
        public static class Internal
        {
            #region Account

            public static class Account
            {
                #region Automation

                public static class Automation
                {
                    #region Scenario

                    public static class Scenario
                    {
                        public const string List = "host/account/automation/scenario/list";
                        public const string Save = "host/account/automation/scenario/save";
                        public const string Delete = "host/account/automation/scenario/delete";
                    }
                    #endregion Scenario
                }
                #endregion Automation

                #region FileSync

                /// <summary>
                /// Routes here come in three shapes. The first runs under
                /// domains/{domainKey}/hosts/{host}/. The second puts host as a defaulted segment
                /// right after the action: Enable, Disable, Reset, List and Initialize. The third,
                /// IncludeFileSyncEntity and ExcludeFileSyncEntity, carries projectId and
                /// domainProjectId but no domainKey. IsProjectArchived is the one route in this
                /// class where domainKey itself has a default.
                /// </summary>
                public static class FileSync
                {
                    /// <summary>
                    /// Gets a set of FileSyncEntitySetting instances for a given host and project id
                    /// </summary>
                    public const string FileSyncEntitySettings = "v1/account/filesync/domains/{domainKey}/hosts/{host}/projects/{projectId}/settings/all";


                    /// <summary>
                    /// Includes an entity for synchronization (adds a FileSyncGroupSetting that is true)
                    /// </summary>
                    public const string IncludeFileSyncEntity = "v1/account/filesync/domains/projects/{projectId}/domainProjects/{domainProjectId}/include/entity/{entityId}/{path=path}/{type=type}";

                    /// <summary>
                    /// Excludes an entity for synchronization (adds a FileSyncGroupSetting that is false)
                    /// </summary>
                    public const string ExcludeFileSyncEntity = "v1/account/filesync/domains/projects/{projectId}/domainProjects/{domainProjectId}/exclude/entity/{entityId}/{path=path}/{type=type}";


                    /// <summary>
                    /// Enables FileSync for a given project and host for a user.   Also subscribes the user to the project for future notifications.
                    /// </summary>
                    public const string EnableProject = "v1/account/filesync/domains/{domainKey}/hosts/{host}/projects/{projectId}/enable/{projectFolderName=projectFolderName}/{userSettingsInstalled=userSettingsInstalled}";


                    /// <summary>
                    /// Disables FileSync for a given project and host for a user.
                    /// </summary>
                    public const string DisableProject = "v1/account/filesync/domains/{domainKey}/hosts/{host}/projects/{projectId}/disable";


                    /// <summary>
                    /// Gets the enabled project information.
                    /// </summary>
                    public const string GetCurrentProject = "v1/account/filesync/domains/{domainKey}/hosts/{host}/projects/{projectId}/current";

                    /// <summary>
                    /// Gets the enabled project information by checking the path.
                    /// </summary>
                    public const string GetCurrentProjectByPath = "v1/account/filesync/domains/{domainKey}/hosts/{host}/projectbypath/{path=path}";


                    /// <summary>
                    /// Enables SDK sync for the first project and host combination for a user.
                    /// targetSettingsFilePath is used when pushing a Device file sync fork with alnevan settings to a different client location
                    /// </summary>
                    public const string Enable = "v1/account/filesync/enable/{host=host}/{localPath=localPath}/{userSettingsInstalled=userSettingsInstalled}/{isMigrating=isMigrating}";


                    /// <summary>
                    /// Disables SDK sync for the first project and host combination for a user.
                    /// </summary>
                    public const string Disable = "v1/account/filesync/disable/{host=host}";


                    /// <summary>
                    /// Removes all projects from SDK sync for a specific host and user.
                    /// </summary>
                    public const string Reset = "v1/account/filesync/reset/{host=host}";


                    /// <summary>
                    /// List the FileSync projects for a given host for the Account (identified via the session).
                    /// </summary>
                    public const string List = "v1/account/filesync/list/{host=host}/{onlyActiveProjects=onlyActiveProjects}";


                    /// <summary>
                    /// Initializes sync for all enabled projects of a host against the session account.
                    /// </summary>
                    public const string Initialize = "v1/account/filesync/initialize/{host=host}";

                    /// <summary>
                    /// Check if a project is archived
                    /// </summary>
                    public const string IsProjectArchived = "v1/account/filesync/IsProjectArchived/{domainKey=domainKey}/{projectId=projectId}";

                    /// <summary>
                    /// Indicate that the rescan for a project is finished
                    /// </summary>
                    public const string ProjectRescanFinished = "v1/account/filesync/domains/{domainKey}/hosts/{host}/project/{projectId}/complete";

                    /// <summary>
                    /// Indicate that the rescan for a host is finished
                    /// </summary>
                    public const string HostRescanFinished = "v1/account/filesync/domains/{domainKey}/hosts/{host}/complete";
                }
                #endregion File Sync

                #region Internals

                public static class Internals
                {
                    public static class Start
                    {
                        /// <summary>
                        /// host has a default, so the path may stop at start/host.
                        /// </summary>
                        public const string Host = "host/account/start/host/{host=host}";
                    }

                    public static class UserEvent
                    {
                        /// <summary>
                        /// LogEventOld is LogEvent with a defaulted detail segment added at the
                        /// end; both give partitionId and type defaults.
                        /// </summary>
                        public const string LogEventOld = "host/account/userevent/log/{partitionId=partitionId}/{type=type}/{detail=detail}";
                        public const string LogEvent = "host/account/userevent/log/{partitionId=partitionId}/{type=type}";
                    }
                }
                #endregion Internals

                #region Messages

                /// <summary>
                /// The Obsolete v1/ routes have host/ counterparts with an Internal suffix and the
                /// same tail.
                /// </summary>
                public static class Messages
                {
                    /// <summary>
                    /// Marked Obsolete without a message. InfoInternal below has the same tail
                    /// under host/.
                    /// </summary>
                    [Obsolete]
                    public const string Info = "v1/account/messages/info";
                    public const string InfoInternal = "host/account/messages/info";

                    /// <summary>
                    /// Marked Obsolete without a message. SendSignedPDFInternal below has the same
                    /// tail under host/.
                    /// </summary>
                    [Obsolete]
                    public const string SendSignedPDF = "v1/account/messages/email/{emailAddress}/file/{fileName}/sendSignedPDF";
                    /// <summary>
                    /// emailAddress and fileName are required single segments; a raw '/' in either
                    /// would add a segment, and the path would no longer fit.
                    /// </summary>
                    public const string SendSignedPDFInternal = "host/account/messages/email/{emailAddress}/file/{fileName}/sendSignedPDF";
                    /// <summary>
                    /// Single-message routes (GetMessage, SendMessage, CopyToCommunications,
                    /// GetPortableView) use message, and the rest use messages.
                    /// </summary>
                    public const string GetMessage = "host/account/message/{alnevanPersonMessageId}";
                    public const string GetMessages = "host/account/messages";
                    public const string MoveToDeletedItems = "host/account/messages/move/deletedItems";
                    public const string RestoreMessage = "host/account/messages/restore/{alnevanPersonMessageId}";
                    public const string DeleteMessages = "host/account/messages/delete";
                    /// <summary>
                    /// domainKey and then partitionId, both required, follow send/.
                    /// </summary>
                    public const string SendMessage = "host/account/message/send/{domainKey}/{partitionId}";
                    public const string CopyToCommunications = "host/account/message/copytocommunications/{alnevanPersonMessageId}/{domainKey}/{partitionId}";
                    public const string GetIdByEntityId = "host/account/messages/get/{entityId}";
                    public const string GetPortableView = "host/account/message/getportableview/{alnevanPersonMessageId}/{domainKey}";
                    /// <summary>
                    /// read is required and untyped. dateTime is optional and last, so the path may
                    /// stop after read.
                    /// </summary>
                    public const string MarkAs = "host/account/messages/markas/{read}/{dateTime?}";
                }


                #endregion Messages

                #region Navigation

                public static class Navigation
                {
                    public const string Get = "host/account/navigation/get";
                    public const string Save = "host/account/navigation/save";
                }

                #endregion

                #region Notifications

                #region Notification

                public static class Notification
                {
                    public const string Info = "host/account/notification/info";
                    public const string MarkAsRead = "host/account/notification/markasread";

                    #region AccountNotificationSetting

                    public static class Settings
                    {
                        public const string Get = "host/account/notification/settings/get";
                        public const string Save = "host/account/notification/settings/save";
                    }
                    #endregion AccountNotificationSetting
                }
                #endregion Notification
                #endregion Notifications

                #region OutOfOfficeSettings

                /// <summary>
                /// GetAllOutOfOfficeSettings covers the whole account under host/.
                /// UpdateOutOfOfficeSettings carries {domainKey} and ends in an optional
                /// domainProfileKey.
                /// </summary>
                public static class OutOfOfficeSettings
                {
                    public const string GetAllOutOfOfficeSettings = "host/account/outofofficesettings/all";
                    public const string UpdateAllOutOfOfficeSettings = "inernal/account/outofofficesettings/update/all";
                    public const string UpdateOutOfOfficeSettings = "inernal/domains/{domainKey}/outofofficesettings/update/{domainProfileKey?}";
                }
                #endregion OutOfOfficeSettings

                #region Projects

                public static class Projects
                {
                    public static class Favorites
                    {
                        public const string Add = "v1/account/projects/favorites/add";
                        /// <summary>
                        /// includeWeather has a default, so the path may stop at list.
                        /// </summary>
                        public const string List = "v1/account/projects/favorites/list/{includeWeather=includeWeather}";
                        public const string Remove = "v1/account/projects/favorites/remove";
                    }
                }
                #endregion Projects

                #region Signature

                public static class Signature
                {
                    public const string GetSignature = "host/account/signature/get";
                    public const string SaveSignature = "host/account/signature/save";
                }
                #endregion Signature

                #region StaticApp

                /// <summary>
                /// Static app routes for the launch service. These are done to help clients
                /// Track, sort, create helper methods for performing daily Static App Actions (sharing, log status, adding, updating).
                /// </summary>
                public static class StaticApp
                {
                    /// <summary>
                    /// Every keyed route needs appKey. SaveLog and DeleteLog add listKey, and
                    /// DeleteLog also logId. GetShares names its second key appListKey and ends in
                    /// an optional hostDomainId.
                    /// </summary>
                    public const string GetAppInfo = "host/account/staticapp/info/{appKey}";
                    public const string SaveLog = "host/account/staticapp/log/save/{appKey}/{listKey}";
                    public const string DeleteLog = "host/account/staticapp/log/delete/{appKey}/{listKey}/{logId}";
                    public const string GetShares = "host/account/staticapp/shares/{appKey}/{appListKey}/{hostDomainId?}";
                    public const string StartShare = "host/account/staticapp/shares/start";
                    public const string EndShare = "host/account/staticapp/shares/end/{id}";
                    public const string UpdateShare = "host/account/staticapp/shares/update";
                }
                #endregion StaticApp

                #region StaticSearch

                public static class StaticSearch
                {
                    public const string Search = "host/account/staticsearch/search";
                }
                #endregion StaticSearch

                #region Storage

                /// <summary>
                /// A subset of routes that provide direct access to Alnevan.Storage using routes containing storageId and id,
                /// bypassing the file databse (Alnevan.File.IFileService), for resources that are associated with Alnevan.Launch
                /// objects and not with App entities.  This is essentially the mirror of the routes in the Alnevan.Blobs services
                /// </summary>
                public static class Storage
                {
                    /// <summary>
                    /// Every route needs storageId and then id. GetResourceStream also needs
                    /// resourceFormat and then sessionToken.
                    /// </summary>
                    public const string StreamById = "host/account/storage/stream/{storageId}/{id}";
                    public const string ChunkById = "host/account/storage/chunk/{storageId}/{id}";
                    public const string GetResourceStream = "host/account/storage/getresourcestream/{storageId}/{id}/{resourceFormat}/{sessionToken}";
                    public const string GetStorageFile = "host/account/storage/file/{storageId}/{id}";
                }
                #endregion Storage

                #region Tasks

                /// <summary>
                /// Info under v1/ and InfoInternal under host/ share the same tail; unlike
                /// Messages.Info, Info here is not marked Obsolete.
                /// </summary>
                public static class Tasks
                {
                    public const string Info = "v1/account/tasks/info";
                    public const string InfoInternal = "host/account/tasks/info";

                    public const string GetTasks = "host/account/tasks";
                    public const string GetTaskView = "host/account/task/view/{alnevanPersonTaskId}";
                    public const string RemoveShare = "host/account/task/share/remove/{shareId}";
                    public const string StartShare = "host/account/task/share/start";
                    public const string UpdateShare = "host/account/task/share/update";
                }
                #endregion Tasks
            }

            #endregion Account

            #region Launch
            /// <summary>
            /// None of these routes has a placeholder, so all input travels outside the path.
            /// </summary>
            public static class Launch
            {
                /// <summary>
                /// Retrieves information about the DomainRecord that is going to be logged into
                /// </summary>
                public const string Resolve = "host/launch/resolve";

                /// <summary>
                /// Send forgot password email with PWC
                /// </summary>
                public const string ForgetPassword = "host/launch/forgetPassword";

                /// <summary>
                /// Resend email with PWC
                /// </summary>
                public const string ResendCode = "host/launch/resendCode";

                /// <summary>
                /// Change password from PWC
                /// </summary>
                public const string ChangePassword = "host/launch/changePassword";
            }
            #endregion Launch

            #region MFA

            /// <summary>
            /// All three start with username and then code. Enroll adds totp last, and EnrollStart
            /// and EnrollResend differ only in start versus resend.
            /// </summary>
            public static class Mfa
            {
                /// <summary>
                /// Verifies that the totp/passcode combination is valid
                /// </summary>
                public const string Enroll = "host/mfa/enroll/{username}/{code}/{totp}";

                /// <summary>
                /// Sends an email to the user so they can scan the QR code
                /// </summary>
                public const string EnrollStart = "host/mfa/enroll/start/{username}/{code}";

                /// <summary>
                /// Resends an email to the user for scanning the QRcode
                /// </summary>
                public const string EnrollResend = "host/mfa/enroll/resend/{username}/{code}";
            }

            #endregion MFA

            #region SSO
            /// <summary>
            /// The prefix is internal/, not host/. GetSession ends in an optional bool, so only
            /// true or false text fits there, and the path may stop at get.
            /// </summary>
            public static class Sso
            {
                /// <summary>
                /// Creates a single use token that can be used to login once
                /// </summary>
                public const string CreateSession = "internal/sso/session/create";

                /// <summary>
                /// Returns the sso session for a given key
                /// </summary>
                public const string GetSession = "internal/sso/session/get/{deactivate:bool?}";


            }
            #endregion SSO

        }

        /// <summary>
        /// Paths start at launch/, with no version or host/ prefix and no placeholder.
        /// </summary>
        public static class Launch
        {
            #region Access

            public const string Access = "launch/access";
            #endregion Access

            #region Activity

            public static class Activity
            {
                public const string Fetch = "launch/activity/fetch";
            }
            #endregion Activity
        }

        #region Public Bids

        /// <summary>
        /// These routes are keyed by {domainCode}, not {domainKey}, even though they sit under
        /// host/domains/. The literal publicbids takes the slot where other host/domains routes put
        /// the domain key, so a filler that sets only domainKey leaves these untouched.
        /// </summary>
        public static class PublicBids
        {
            public const string GetAll = "host/domains/publicbids/{domainCode}";
            public const string GetInfo = "host/domains/publicbids/info/{domainCode}";
            public const string SendNotifications = "host/domains/publicbids/SendNotifications/{domainCode}";
            public const string DownloadAnnouncement = "host/domains/publicbids/DownloadAnnouncement/{domainCode}/{publicBidEntityId}";
            /// <summary>
            /// No domainCode here; bidNotification is the only value in the path.
            /// </summary>
            public const string ShowInterest = "host/domains/publicbids/ShowInterest/{bidNotification}";
        }
        #endregion

        #region Resource

        /// <summary>
        /// No placeholder; v1/resource/ has no domain segment.
        /// </summary>
        public static class Resource
        {
            public const string DocumentPdf = "v1/resource/document/pdf";
        }
        #endregion Resource

        #region Files

        /// <summary>
        /// Within kpiRoutes, the simple name File means this class and hides System.IO.File, which
        /// then needs its full name there.
        /// </summary>
        public static class File
        {
            /// <summary>
            /// Creates transient file for a given file bytes or submitted file.
            /// </summary>
            public const string Transient = "file/transient";
        }
        #endregion Files

        #region OAuth2

        /// <summary>
        /// Separate from Domain.Internals.Authentication. Token is oauth2/token, with no prefix and
        /// no placeholder.
        /// </summary>
        public static class Authentication
        {
            public static class OAuth2
            {
                public const string Token = "oauth2/token";
            }
        }
        #endregion OAuth2

    }
}
