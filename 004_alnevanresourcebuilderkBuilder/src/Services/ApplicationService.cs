/*
 * Provides the app-level operations of the builder. It talks to the app repository web service to
 * read definitions, revisions, dev groups, projects and user environments, and to publish or
 * unpublish apps. It runs three-way merges and conflict resolution through MergeService, writing
 * the results into workspace definitions through WorkspaceService, and it installs apps into a
 * domain through an AppController. It also keeps a reference-counted registry of loaded apps
 * (_appFiles) that resolves names, extension chains, referenced apps, entity definitions,
 * attributes and cultures. Loading an app registers it and pulls in its references and Extends
 * apps. Unloading releases them again, and a static definition cache is shared across one open
 * until ClearDefinitionCache resets it.
 */
using AppRepository.Client;
using AppRepository.Client.Model;
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Framework.Services;
using MahApps.Metro.IconPacks;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Threading;
using alnevan.galnelio.app;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.collection;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.culture;
using alnevan.galnelio.data;
using alnevan.galnelio.datasource;
using alnevan.galnelio.domain;
using alnevan.galnelio.entity;
using alnevan.galnelio.kpi.domain.reports;
using alnevan.galnelio.license;
using alnevan.galnelio.message;
using alnevan.galnelio.reporting.external;
using alnevan.galnelio.service;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer.EventMessages;
using alnevan.resourcebuilder.kBuilder.Project.App;
using alnevan.resourcebuilder.kBuilder.Settings;
using alnevan.resourcebuilder.kBuilder.Shell;
using alnevan.resourcebuilder.kBuilder.Shell.ApplicationRepository;
using alnevan.resourcebuilder.kBuilder.Shell.Environment;
using System.Xml;
using System.Xml.Linq;

namespace alnevan.resourcebuilder.kBuilder.Services
{
	/// <summary>
	/// Exported under its concrete type, so parts that import ApplicationService share whatever
	/// instance the container hands out. The registry lives in the instance field _appFiles, while
	/// the counters and the definition cache are static.
	/// </summary>
	[Export(typeof(ApplicationService))]
	public class ApplicationService
	{
		/// <summary>
		/// Default repository address that ServiceUrl returns unless the Staging app setting turns
		/// on the staging address.
		/// </summary>
		private const string ProductionServiceUrl = "https://appdev.example";
		/// <summary>
		/// Static list of repository definitions for the AlnevanDevGroup dev group. It is filled
		/// lazily by reference loading and reset to null by ClearDefinitionCache, so one open
		/// reuses a single listing for all of its references.
		/// </summary>
		private static List<Definition> _definitionCache = null;
		/// <summary>
		/// The three counters back IsAppOpening, IsAppChanging and IsPublishing. They are static,
		/// so every instance reads the same values, and they are handed out by ref to the nested
		/// RecursiveCount classes at the bottom of the class.
		/// </summary>
		private static int _appOpeningCount = 0;
		private static int _appChangingCount = 0;
		private static int _publishingCount = 0;
		/// <summary>
		/// Fallback dev group. References with no dev group load from it, a failed lookup in
		/// another dev group is retried against it, and _definitionCache is filled from it.
		/// </summary>
		public const string AlnevanDevGroup = "alnevan_Main";

        [Import]
		public WorkspaceService WorkspaceService { get; private set; }

		/// <summary>
		/// The Staging setting must parse as a boolean true to switch. "True" or "true" switches,
		/// while a missing value, "1" or "yes" keeps the production address. A true Staging with no
		/// StagingUrl also keeps the production address.
		/// </summary>
		public static string ServiceUrl
		{
			get
			{
				var url = ProductionServiceUrl;
				if (bool.TryParse(System.Configuration.ConfigurationManager.AppSettings.Get("Staging"), out bool value) && value)
				{
					url = System.Configuration.ConfigurationManager.AppSettings.Get("StagingUrl") ?? url;
				}

				return url;
			}
		}

		public bool AppFilesBuilt
		{
			get; private set;
		}

		/// <summary>
		/// The repository read methods below all follow one pattern. Each builds a fresh client
		/// from the stored credentials and reports authentication and repository failures to the
		/// shell output rather than throwing. Each then returns a neutral value (false, null or an
		/// empty list) so callers can continue without a null check.
		/// </summary>
		public async Task<bool> CanProvideWorkItemDetails()
		{
			var webServiceClient = CreateServiceClient();
			try
			{
				return await webServiceClient.CanProvideWorkItemDetails();
			}
			catch(AuthenticationException ae)
			{
				IoC.Get<ShellViewModel>().Output("Authentication failed. If you do not have a developer account with alnevan, please contact us.", true);
			}
			catch(AppRepositoryException e)
			{
				IoC.Get<ShellViewModel>().Output("Error from the app repository: " + e.Message, true);
			}
			catch
			{
				IoC.Get<ShellViewModel>().Output("Can Provide Work Item Details from Application Repository failed.", true);
			}

			return false;
		}

		public async Task<GetDevGroup> GetDevGroup(string name)
		{
			var webServiceClient = CreateServiceClient();
			try
			{
				return await webServiceClient.GetDevGroup(name);
			}
			catch(AuthenticationException ae)
			{
				IoC.Get<ShellViewModel>().Output("Authentication failed. If you do not have a developer account with alnevan, please contact us.", true);
			}
			catch(AppRepositoryException e)
			{
				IoC.Get<ShellViewModel>().Output("Error from the app repository: " + e.Message, true);
			}
			catch
			{
				IoC.Get<ShellViewModel>().Output("Getting Developer Group from Application Repository failed.", true);
			}

			return null;
		}

		/// <summary>
		/// Returns the DevGroups list of the response. On any failure it returns an empty list,
		/// never null.
		/// </summary>
		public async Task<List<GetDevGroup>> GetDevGroups()
		{
			var webServiceClient = CreateServiceClient();
			try
			{
				return (await webServiceClient.GetDevGroups()).DevGroups;
			}
			catch(AuthenticationException ae)
			{
				IoC.Get<ShellViewModel>().Output("Authentication failed. If you do not have a developer account with alnevan, please contact us.", true);
			}
			catch(AppRepositoryException e)
			{
				IoC.Get<ShellViewModel>().Output("Error from the app repository: " + e.Message, true);
			}
			catch
			{
				IoC.Get<ShellViewModel>().Output("Getting Developer Groups from Application Repository failed.", true);
			}

			return new List<GetDevGroup>();
		}

		/// <summary>
		/// Publishes only the view models whose CanPublishApplication is true, but afterwards
		/// refreshes every app that was passed in. That way, apps skipped here also show any state
		/// change the publish caused.
		/// </summary>
		public async Task<bool> PublishApps(IEnumerable<AppViewModel> apps, string comment, int workItemId, long? projectId, bool isGated, string gatedTitle = "")
		{
			var appsToPublish = new List<(string DevGroup, string AppName, string AppDefinition, long priorRevision, long? sourceRevision)>();
			var appLoader = new AppLoader();
			foreach (var app in apps.Where(a => a.CanPublishApplication()))
			{
				// The workspace copy supplies the revision the app was last synchronised to. It
				// becomes priorRevision, which the repository compares against its current
				// revision to detect version conflicts. An app with no workspace copy is sent with
				// prior revision 0 and no source revision.
				var workspaceDefinition = await WorkspaceService.GetWorkspaceDefinitionAsync(app.DevGroup, app.App.Name);
				ServiceHelper.RunUnCompressedAndUnPacked(() =>
				{
					// The app is serialised to XML text here, inside the ServiceHelper wrapper, so
					// the publish step below only handles strings.
					appsToPublish.Add((app.DevGroup, app.App.Name, appLoader.CreateXml(app.Resource).ToString(), workspaceDefinition?.Revision ?? 0, workspaceDefinition?.SourceRevision));
				});
			}

			bool wasPublished = await PublishApps(appsToPublish, comment, workItemId, projectId, isGated, gatedTitle);

			foreach (var app in apps)
			{
				app.Refresh();
			}

			return wasPublished;
		}

		/// <summary>
		/// Same preparation as the view-model overload, but for raw App objects with their dev
		/// groups, and with no filtering and no refresh afterwards.
		/// </summary>
		public async Task<bool> PublishApps(IEnumerable<(App App, string DevGroup)> apps, string comment, int workItemId, long? projectId, bool isGated, string gatedTitle = "")
		{
			var appsToPublish = new List<(string DevGroup, string AppName, string AppDefinition, long priorRevision, long? sourceRevision)>();
			var appLoader = new AppLoader();
			foreach (var app in apps)
			{
				var wsDefinition = await WorkspaceService.GetWorkspaceDefinitionAsync(app.DevGroup, app.App.Name);
				ServiceHelper.RunUnCompressedAndUnPacked(() =>
				{
					appsToPublish.Add((app.DevGroup, app.App.Name, appLoader.CreateXml(app.App).ToString(), wsDefinition?.Revision ?? 0, wsDefinition?.SourceRevision));
				});
			}

			return await PublishApps(appsToPublish, comment, workItemId, projectId, isGated, gatedTitle);
		}

		/// <summary>
		/// Core publish. A gated publish only files a publish request for the given project. A
		/// direct publish pushes the definitions, logs each revision change, refreshes workspace
		/// copies and comments on the work item. Conflicts reported by the repository are then
		/// auto-merged where possible and otherwise offered to the user. The result is true only
		/// when the repository call itself succeeded, so a publish that needed conflict resolution
		/// returns false and must be repeated.
		/// </summary>
		public async Task<bool> PublishApps(IEnumerable<(string DevGroup, string AppName, string AppDefinition, long priorRevision, long? sourceRevision)> apps, string comment, int workItemId, long? projectId, bool isGated, string gatedTitle = "")
		{
			var shell = IoC.Get<ShellViewModel>();
			if (!apps.Any())
			{
				shell.ShowError("No applications to publish. This should not occur.");
				return false;
			}

			var webServiceClient = CreateServiceClient();
			var sc = IoC.Get<SourceControlService>();

			var exitCode = 0;
			Exception e = null;
			try
			{
				shell.Output("Publishing application(s) to the Application Repository...", true);
				// A positive work item id prefixes the comment. For example, id 42 and comment
				// "Fix layout" give "42: Fix layout". Zero or a negative id leaves the comment
				// unchanged.
				var publishComment = workItemId > 0 ? $"{workItemId}: {comment}" : comment;
				List<PublishedApp> result = null;
				if (isGated)
				{
					var firstApp = apps.First();
					// The gated request uses the first app's dev group and the unprefixed comment.
					// It updates no workspace definitions and writes no work item comment; those
					// steps only happen on the direct path below. projectId is cast to long here,
					// so a gated publish expects a project to be given.
					await webServiceClient.CreatePublishRequest(null, firstApp.DevGroup, gatedTitle, comment, (long)projectId, apps.Select(a => new PublishApp(a.DevGroup, a.AppName, a.AppDefinition, a.priorRevision, a.sourceRevision)).ToList(), new List<string>(), new List<string>());
				}
				else
				{
					// The published results are grouped by dev group to build a summary. For
					// comment "Fix" and one app A moved from revision 3 to 4 in dev group G, the
					// text becomes "Fix", a blank line, "DevGroup G:", "App 'A' with revision '3'
					// to revision '4'" and a trailing blank line.
					result = await webServiceClient.Publish(null, publishComment, projectId, apps.Select(a => new PublishApp(a.DevGroup, a.AppName, a.AppDefinition, a.priorRevision, a.sourceRevision)).ToList());
					var sourceControlComment = new StringBuilder(comment);
					sourceControlComment.AppendLine();
					sourceControlComment.AppendLine();
					foreach (var group in result.GroupBy(o => o.DevGroup))
					{
						sourceControlComment.AppendLine($"DevGroup {group.Key}:");
						foreach (var publishedApp in group)
						{
							// Looks up the request entry for this result to recover the prior
							// revision and the definition text that was sent. First assumes the
							// repository only reports apps that were in the request.
							var prePublishedApp = apps.First(a => a.DevGroup == publishedApp.DevGroup && a.AppName == publishedApp.AppName);
							shell.Output($"Published app '{publishedApp.AppName}' to devgroup '{publishedApp.DevGroup}' with revision '{prePublishedApp.priorRevision}' to revision '{publishedApp.RevisionId}'.", false);
							sourceControlComment.AppendLine($"App '{publishedApp.AppName}' with revision '{prePublishedApp.priorRevision}' to revision '{publishedApp.RevisionId}'");

							// update workspace definition if it was already previously downloaded
							if (await WorkspaceService.GetWorkspaceDefinitionAsync(publishedApp.DevGroup, publishedApp.AppName) != null)
							{
								// Storing the new revision id on the workspace copy means the next
								// publish sends a prior revision that matches the repository,
								// instead of raising a version conflict against its own earlier
								// publish.
								await WorkspaceService.AddUpdateDefinitionAsync(publishedApp.DevGroup, publishedApp.AppName, publishedApp.RevisionId, null, prePublishedApp.AppDefinition, true, false);
							}
						}

						sourceControlComment.AppendLine();
					}

					// Replace sourceControlComment newlines with <br>
					sourceControlComment.Replace("\r\n", "<br>");

					if (workItemId > 0)
					{
						await sc.AddCommentToWorkItem(workItemId, sourceControlComment.ToString());
					}
				}

				shell.Output("Application(s) have been published to the Application Repository.", true);
				return true;
			}
			catch (AuthenticationException)
			{
				shell.Output("Authentication failed. If you do not have a developer account with alnevan, please contact us.", true);
			}
			catch (AppRepositoryException appRepoException)
			{
				// Repository errors are kept and handled after the try block, so the conflict
				// handling, which awaits more repository calls and may open a prompt, runs outside
				// the exception handlers.
				e = appRepoException;
				exitCode = 1;
			}
			catch
			{
				shell.Output("Application(s) failed to publish to the Application Repository.", true);
			}

			if (exitCode == 1)
			{
				// An error occurred
				var appRepoException = (AppRepositoryException)e;
				// Only version conflicts get special handling. Any other repository error is
				// reported as one output line, made from the individual error messages joined by
				// commas, or from the exception message when the error list is missing or empty.
				if (appRepoException.Errors.Any(error => error.ErrorType == ErrorType.VersionConflict))
				{
					var conflictPrompt = new ConflictsPromptViewModel();
					bool autoResolved = false;
					foreach (var error in appRepoException.Errors)
					{
						if (error.ErrorType == ErrorType.VersionConflict)
						{
							// Each conflict is first merged automatically into the workspace copy.
							// Only the conflicts that cannot be merged that way are put into the
							// prompt, each with a callback. The callback merges the provided
							// revision as the base and the expected, current repository revision
							// as the source, and updates the workspace revision to that expected
							// revision.
							if(!await AutoResolveConflict(error.App, error.DevGroup, error.ProvidedRevisionId, error.ExpectedRevisionId))
							{
								conflictPrompt.AddConflict(error.App, error.DevGroup, error.ProvidedRevisionId, error.DevGroup, error.ExpectedRevisionId, async (type) =>
								{
									return await HandleConflict(type, error.App, error.DevGroup, false, error.ExpectedRevisionId, null, error.DevGroup, true, await GetAppDefinitionAsync(error.App, error.DevGroup, error.ProvidedRevisionId));
								});
							}
							else
							{
								autoResolved = true;
							}
						}
					}

					if (conflictPrompt.Conflicts.Count > 0)
					{
						shell.ShowInput("Conflicts", "Resolve conflicts:", null, null, conflictPrompt);
					}

					// An automatic merge changes the workspace copy and raises its revision, but
					// nothing is re-published. The message asks the user to inspect the result and
					// publish again.
					if (autoResolved)
					{
						shell.ShowMessage("Publish", "Changes were automatically resolved and require re-publishing once inspected.", PackIconMaterialDesignKind.None);
					}
				}
				else
				{
					if (appRepoException.Errors?.Any() == true)
					{
						shell.Output("Error from the app repository: " + string.Join(",", appRepoException.Errors.Select(e => e.Message)), true);
					}
					else
					{
						shell.Output("Error from the app repository: " + appRepoException.Message, true);
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Merges a source definition file from devGroup into the workspace copy of the same app in
		/// targetDevGroup, using baseRevision as the common ancestor. The target workspace must
		/// exist, otherwise it throws. baseRevision is read without a null check here, unlike in
		/// the GetDefinition overload.
		/// </summary>
		public async Task<bool> AutoResolveMerge(string appName, string devGroup, string definitionFile, long revision, string targetDevGroup, AppRevision baseRevision)
		{
			var targetWorkspaceDefinition = await WorkspaceService.GetWorkspaceDefinitionAsync(targetDevGroup, appName);
			if (targetWorkspaceDefinition is null)
			{
				throw new InvalidOperationException($"Target workspace is not available.");
			}

			// A failed repository read gives null content. WriteAsync of null writes nothing, so
			// the base file is then empty.
			var baseContent = (await GetAppDefinitionAsync(appName, baseRevision.DevGroupName, baseRevision.Revision))?.Content;

			string baseFile = null;
			string outputFile = null;
			try
			{
				// write temp XML files from the sources
				baseFile = PathHelper.GetTempFileName(".xml");
				using (var baseSW = new StreamWriter(baseFile, false, Encoding.UTF8))
				{
					await baseSW.WriteAsync(baseContent);
				}

				outputFile = PathHelper.GetTempFileName(".xml");
				FileHelper.CreateEmpty(outputFile);

				// The target workspace file, the base temp file and the caller's source file go to
				// DiffMerge together with the output path. Only when it reports success is the
				// merged output read back and stored.
				var result = await IoC.Get<MergeService>().DiffMerge(targetWorkspaceDefinition.FullPath, baseFile, definitionFile, outputFile, false);
				if (result)
				{
					using (var outputSR = new StreamReader(outputFile, Encoding.UTF8))
					{
						IoC.Get<BackupService>().Backup(targetWorkspaceDefinition);
						var definition = await outputSR.ReadToEndAsync();
						// The target keeps its own revision, so a later publish still compares
						// against what the repository holds for the target. The source revision
						// records where the changes came from. Within one dev group the target's
						// existing SourceRevision is kept; across dev groups it becomes the given
						// revision, for example 17 when merging revision 17 of dev group X into Y.
						await WorkspaceService.AddUpdateDefinitionAsync(targetDevGroup, appName, targetWorkspaceDefinition.Revision, (devGroup == targetDevGroup) ? targetWorkspaceDefinition.SourceRevision : revision, definition, false, true);
					}
				}

				return result;
			}
			finally
			{
				// cleanup the temp files
				await FileHelper.TryDeleteAsync(baseFile);
				await FileHelper.TryDeleteAsync(outputFile);
			}
		}

		/// <summary>
		/// Same merge as the file-based overload, but the source comes from a repository
		/// definition, which is written to its own temp file. A null baseRevision is allowed and
		/// gives an empty base.
		/// </summary>
		public async Task<bool> AutoResolveMerge(string appName, string devGroup, GetDefinition definition, string targetDevGroup, AppRevision baseRevision)
		{
			var targetWorkspaceDefinition = await WorkspaceService.GetWorkspaceDefinitionAsync(targetDevGroup, appName);
			if (targetWorkspaceDefinition is null)
			{
				throw new InvalidOperationException($"Target workspace is not available.");
			}

			var baseContent = baseRevision is null ? "" : (await GetAppDefinitionAsync(appName, baseRevision.DevGroupName, baseRevision.Revision))?.Content;

			string baseFile = null;
			string sourceFile = null;
			string outputFile = null;
			try
			{
				// write temp XML files from the sources
				baseFile = PathHelper.GetTempFileName(".xml");
				using (var baseSW = new StreamWriter(baseFile, false, Encoding.UTF8))
				{
					await baseSW.WriteAsync(baseContent);
				}
				sourceFile = PathHelper.GetTempFileName(".xml");
				using (var baseSW = new StreamWriter(sourceFile, false, Encoding.UTF8))
				{
					await baseSW.WriteAsync(definition.Content);
				}
				outputFile = PathHelper.GetTempFileName(".xml");
				FileHelper.CreateEmpty(outputFile);

				var result = await IoC.Get<MergeService>().DiffMerge(targetWorkspaceDefinition.FullPath, baseFile, sourceFile, outputFile, false);
				if (result)
				{
					using (var outputSR = new StreamReader(outputFile, Encoding.UTF8))
					{
						IoC.Get<BackupService>().Backup(targetWorkspaceDefinition);
						var targetDefinition = await outputSR.ReadToEndAsync();
						// Across dev groups the source revision stored on the target is the
						// AppRevisionId of the merged definition.
						await WorkspaceService.AddUpdateDefinitionAsync(targetDevGroup, appName, targetWorkspaceDefinition.Revision, (devGroup == targetDevGroup) ? targetWorkspaceDefinition.SourceRevision : definition.AppRevisionId, targetDefinition, false, true);
					}
				}

				return result;
			}
			finally
			{
				// cleanup the temp files
				await FileHelper.TryDeleteAsync(baseFile);
				await FileHelper.TryDeleteAsync(sourceFile);
				await FileHelper.TryDeleteAsync(outputFile);
			}
		}

		/// <summary>
		/// Resolves a publish version conflict without the user. The repository content the user
		/// started from (revisionId) is the base, the current repository content (latestRevisionId)
		/// is the other side, and the local workspace copy is merged against them. Returns true
		/// only when DiffMerge succeeds and the result has been stored.
		/// </summary>
		public async Task<bool> AutoResolveConflict(string appName, string devGroup, long revisionId, long latestRevisionId)
		{
			var workspaceDefinition = await WorkspaceService.GetWorkspaceDefinitionAsync(devGroup, appName);
			// An app opened from a file has no workspace copy to merge into, so its conflict is
			// left unresolved for the caller to offer.
			if (workspaceDefinition is null)
			{
				return false;
			}
			// Both reads return null content on failure. The temp files are then written from null
			// content.
			string baseContent = (await GetAppDefinitionAsync(appName, devGroup, revisionId))?.Content;
			string latestContent = (await GetAppDefinitionAsync(appName, devGroup, latestRevisionId))?.Content;

			string baseFile = null;
			string latestFile = null;
			string outputFile = null;
			try
			{
				baseFile = await FileHelper.WriteTempContent(baseContent);
				latestFile = await FileHelper.WriteTempContent(latestContent);
				outputFile = PathHelper.GetTempFileName(".xml");
				FileHelper.CreateEmpty(outputFile);

				var result = await IoC.Get<MergeService>().DiffMerge(workspaceDefinition.FullPath, baseFile, latestFile, outputFile, false);
				if (result)
				{
					IoC.Get<BackupService>().Backup(workspaceDefinition);
					var definition = await FileHelper.ReadContents(outputFile);
					// The workspace revision is moved to latestRevisionId while SourceRevision is
					// kept. The merged copy therefore counts as based on the current repository
					// revision, and a re-publish passes the conflict check. For example, a copy at
					// revision 10 conflicting with repository revision 12 is stored as revision
					// 12.
					await WorkspaceService.AddUpdateDefinitionAsync(devGroup, appName, latestRevisionId, workspaceDefinition.SourceRevision, definition, false, true);
				}

				return result;
			}
			finally
			{
				await FileHelper.TryDeleteAsync(baseFile);
				await FileHelper.TryDeleteAsync(latestFile);
				await FileHelper.TryDeleteAsync(outputFile);
			}
		}

		/// <summary>
		/// Returns the merge result and, on success, the path of a temp file holding the merged
		/// definition. That file is left on disk for the caller, who owns it and must delete it. On
		/// failure the path is null and the file is already removed.
		/// </summary>
		public async Task<(bool result, string outputFile)> BuildCherryPick(string appName, string baseDevGroup, long baseRevisionId, string cherryPickDevGroup, long cherryPickPriorRevisionId, long cherryPickRevisionId)
		{
			// Three-way merge
			// Base is the revision before the change we are cherry picking
			// BranchB is the priorRevision of the cherry picking change
			// BranchA is the that same revision as branchB, but with the cherry picked changes added to the app
			// The goal is to get BranchB to be the same as BranchA
			string baseContent = (await GetAppDefinitionAsync(appName, baseDevGroup, baseRevisionId))?.Content;
			string cherryPickPriorContent = (await GetAppDefinitionAsync(appName, cherryPickDevGroup, cherryPickPriorRevisionId))?.Content;
			string cherryPickContent = (await GetAppDefinitionAsync(appName, cherryPickDevGroup, cherryPickRevisionId))?.Content;

			var result = false;

			string baseFile = null;
			string cherryPickPriorFile = null;
			string cherryPickFile = null;
			string outputFile = null;
			try
			{
				baseFile = await FileHelper.WriteTempContent(baseContent);
				cherryPickPriorFile = await FileHelper.WriteTempContent(cherryPickPriorContent);
				cherryPickFile = await FileHelper.WriteTempContent(cherryPickContent);
				
				outputFile = PathHelper.GetTempFileName(".xml");
				FileHelper.CreateEmpty(outputFile);
				// Unlike the workspace merges, this one passes three temp files as inputs and true
				// as the last argument, and it does not touch any workspace definition.
				result = await IoC.Get<MergeService>().DiffMerge(baseFile, cherryPickPriorFile, cherryPickFile, outputFile, true);

				if (!result)
				{
					return (result, null);
				}

				return (result, outputFile);
			}
			finally
			{
				await FileHelper.TryDeleteAsync(cherryPickPriorFile);
				await FileHelper.TryDeleteAsync(cherryPickFile);
				await FileHelper.TryDeleteAsync(baseFile);
				// result is still false when an exception escapes before or during the merge, so
				// the output file is removed in that case too.
				if (!result)
				{
					await FileHelper.TryDeleteAsync(outputFile);
				}
			}
		}

		/// <summary>
		/// Converts an AppRevision base into its GetDefinition and delegates. A null base, or a
		/// failed read that returns null, reaches the other overload as null, and the merge then
		/// falls back to using the target file as the base.
		/// </summary>
		public async Task<bool> HandleConflict(ConflictsPromptViewModel.MergeType type, string appName, string sourceDevGroup, bool sourceIsLocal, long? sourceRevision, string sourceContent, string targetDevGroup, bool updateRevision, AppRevision baseRevision)
		{
			return await HandleConflict(type, appName, sourceDevGroup, sourceIsLocal, sourceRevision, sourceContent, targetDevGroup, updateRevision, (baseRevision is null) ? null : await GetAppDefinitionAsync(appName, baseRevision.DevGroupName, baseRevision.Revision));
		}

		/// <summary>
		/// Runs an interactive three-way merge of a source definition into the target dev group's
		/// workspace copy. Only MergeType.Merge does anything; every other type returns false
		/// straight away. On acceptance the target is backed up and replaced. The stored revision
		/// is the source revision when updateRevision is set, as in publish conflicts, and
		/// otherwise the target's own revision.
		/// </summary>
		public async Task<bool> HandleConflict(ConflictsPromptViewModel.MergeType type, string appName, string sourceDevGroup, bool sourceIsLocal, long? sourceRevision, string sourceContent, string targetDevGroup, bool updateRevision, GetDefinition baseRevision = null)
		{
			// Content without a revision cannot be recorded as a source revision in the workspace,
			// so that combination is refused up front.
			if (!sourceRevision.HasValue && sourceContent != null)
			{
				throw new InvalidOperationException($"{nameof(sourceRevision)} not provided when {nameof(sourceContent)} was.");
			}

			if (type == ConflictsPromptViewModel.MergeType.Merge)
			{
				bool deleteSourceA = true;
				string sourceAFile; // filename for the source (checked in) file
				// get the contents with priority being sourceIsLocal, priorRevision, then latest CheckedIn revision
				if (sourceContent is null)
				{
					// A local source is the workspace file itself. It is used in place and must
					// not be deleted afterwards, and its revision becomes the source revision
					// shown in the merge titles.
					if (sourceIsLocal)
					{
						var sourceDefinition = await WorkspaceService.GetWorkspaceDefinitionAsync(sourceDevGroup, appName);
						sourceAFile = sourceDefinition.FullPath;
						sourceRevision = sourceDefinition.Revision;
						deleteSourceA = false;
					}
					else
					{
						if (sourceRevision.HasValue)
						{
							var definition = await GetAppDefinitionAsync(appName, sourceDevGroup, sourceRevision.Value);
							sourceContent = definition?.Content;
						}
						else
						{
							// With neither content nor a revision, the latest repository revision
							// is used, and its id is taken as the source revision.
							var definition = await GetAppDefinitionAsync(appName, sourceDevGroup);
							sourceContent = definition.Content;
							sourceRevision = definition.AppRevisionId;
						}

						sourceAFile = await FileHelper.WriteTempContent(sourceContent);
					}
				}
				else
				{
					sourceAFile = await FileHelper.WriteTempContent(sourceContent);
				}

				// get the source B (target checked out copy)
				var targetWorkspace = await WorkspaceService.GetWorkspaceDefinitionAsync(targetDevGroup, appName);
				// The target side must already be checked out into the workspace. Its file is both
				// merge input B and the copy that is replaced on acceptance.
				if (targetWorkspace is null)
				{
					throw new InvalidOperationException("The targetWorkspace does not exist.");
				}

				string sourceBFile = targetWorkspace.FullPath;
				long targetRevision = targetWorkspace.Revision;

				// copy the base definition locally
				string baseFile = null;
				if (!(baseRevision is null))
				{
					var baseContent = baseRevision.Content;
					if (!string.IsNullOrEmpty(baseContent))
					{
						baseFile = await FileHelper.WriteTempContent(baseContent);
					}
				}

				//FALLBACK: if there is no base, just use B
				if (baseFile is null)
				{
					baseFile = sourceBFile;
				}

				// create a destination file, C
				string targetFile = PathHelper.GetTempFileName(".xml");
				FileHelper.CreateEmpty(targetFile, Encoding.UTF8);

				// launch merge tool
				bool accepted = await IoC.Get<MergeService>().LaunchMerge(baseFile, sourceAFile, $"{appName} ({sourceDevGroup})-{sourceRevision}", sourceBFile, $"{appName} ({targetDevGroup})-{targetRevision}", targetFile);

				// Temp inputs are removed as soon as the tool returns. Workspace files are kept:
				// the local source, and the base when it is the target file itself.
				if (deleteSourceA)
				{
					await FileHelper.TryDeleteAsync(sourceAFile);
				}

				if (baseFile != sourceBFile)
				{
					await FileHelper.TryDeleteAsync(baseFile);
				}

				if (accepted)
				{
					string targetContent;
					using (StreamReader targetSR = new StreamReader(targetFile, Encoding.UTF8))
					{
						targetContent = await targetSR.ReadToEndAsync();
					}

					await FileHelper.TryDeleteAsync(targetFile);

					// save out the merged file
					IoC.Get<BackupService>().Backup(targetWorkspace);
					// By this point sourceRevision always has a value. It was either required
					// together with sourceContent, read from the local workspace, or taken from
					// the repository definition. Within one dev group the target's SourceRevision
					// is kept, and across dev groups the source revision is recorded.
					await WorkspaceService.AddUpdateDefinitionAsync(targetDevGroup, appName, updateRevision ? sourceRevision.Value : targetRevision, (sourceDevGroup == targetDevGroup) ? targetWorkspace.SourceRevision : sourceRevision.Value, targetContent, false, true);
					return true;
				}
				else
				{
					await FileHelper.TryDeleteAsync(targetFile);
				}
			}

			return false;
		}

		/// <summary>
		/// Installs or upgrades the view models' apps into installDomain in a single request with
		/// version checks skipped. Apps are ordered so that referenced and extended apps come
		/// first, and each is marked as a development delivery. When the environment ignores
		/// license permissions, each app's license requirements and permission mode are swapped out
		/// for the request and restored once the controller has answered.
		/// </summary>
		public async Task InstallApps(IEnumerable<AppViewModel> apps, Domain installDomain)
		{
			var shell = IoC.Get<ShellViewModel>();
			shell.Output("Installing application(s)...", true);

			// Install apps
			var installAppsRequest = new InstallAppsRequest { SkipVersionChecks = true };

			var environment = IoC.Get<Shell.Environment.Environment>();

			// sort the apps to install
			var appsToInstall = SortApps(apps);

			// Ignore license permissons on install. This will restore the original values after install.
			Dictionary<AppViewModel, (LicenseRequirement licenseRequirement, AppPermissionMode permissionMode)> existingAppLicenses = null;

			foreach (var app in appsToInstall)
			{
				if (environment.IgnoreLicensePermissions)
				{
					if (existingAppLicenses == null)
					{
						existingAppLicenses = new Dictionary<AppViewModel, (LicenseRequirement, AppPermissionMode)>();
					}

					existingAppLicenses.Add(app, (app.Resource.LicenseRequirements, app.Resource.PermissionMode));
					// An empty LicenseRequirement together with LicenseBased mode is what the apps
					// are installed with while license permissions are ignored. The saved pair is
					// written back after the call.
					app.Resource.LicenseRequirements = new LicenseRequirement();
					app.Resource.PermissionMode = AppPermissionMode.LicenseBased;
				}

				// Publish as development apps and add them to the request
				if (app.Resource.AppPublishing == null) app.Resource.AppPublishing = new AppPublishing();
				if (app.Resource.AppPublishing.Info == null) app.Resource.AppPublishing.Info = new ProductInfo();
				app.Resource.AppPublishing.Info.DeliveryType = ProductDeliveryType.Development;

				installAppsRequest.Apps.Add(app.Resource);
			}

			// The controller runs against the environment's session but targets installDomain.
			// RunDeployments decides between UpgradeApps and InstallApps.
			var controllerSettings = new ControllerSettings(new SessionInstance(environment.Session, installDomain, null));

			var appController = new AppController(controllerSettings, new ControllerState());

			// The controller reports through a callback. ProxyAsync turns that callback into an
			// awaitable result, so the code after it runs only once the controller has answered.
			var result = await AsyncResult.ProxyAsync(taskCompletion =>
			{
				if (environment.RunDeployments)
				{
					appController.UpgradeApps(installAppsRequest, r => taskCompletion.SetResult(r));
				}
				else
				{
					appController.InstallApps(installAppsRequest, r => taskCompletion.SetResult(r));
				}
			});

			foreach (var app in appsToInstall)
			{
				// Per-app "installed" lines are written only when the whole request succeeded. On
				// failure, only the summary and the error list appear.
				if (result.CompletedWithoutErrors)
				{
					shell.Output(app.Name + " installed.", true);
				}

				if (environment.IgnoreLicensePermissions)
				{
					app.Resource.LicenseRequirements = existingAppLicenses[app].licenseRequirement;
					app.Resource.PermissionMode = existingAppLicenses[app].permissionMode;
				}
			}

			// Output is suspended while the summary is written and resumed at the end. The summary
			// therefore goes out as one block.
			shell.SuspendOutput();

			// The wording follows the request size. Three apps give "Installs failed." and one app
			// gives "Install failed.".
			var installsText = installAppsRequest.Apps.Count > 1 ? "Installs" : "Install";
			if (result.CompletedWithoutErrors)
			{
				if (result.HasConfirmations)
				{
					shell.Output(installsText + " completed with the following warnings:", true);

					foreach (var confirmation in result.Confirmations)
					{
						shell.Output("App: " + confirmation.Caption + " - Warning: " + confirmation.Detail, true);
					}
				}
				else
				{
					shell.Output(installsText + " completed.", true);
				}
			}
			else
			{
				shell.Output(installsText + " failed with the following errors:", true);

				foreach (var error in result.Errors)
				{
					// Errors without a caption are printed as the bare detail text.
					if (!String.IsNullOrEmpty(error.Caption))
					{
						shell.Output("App: " + error.Caption + " - Error: " + error.Detail, true);
					}
					else
					{
						shell.Output(error.Detail, true);
					}

				}

				if (result.HasConfirmations)
				{
					shell.Output(installsText + " also had the following warnings:", true);

					foreach (var confirmation in result.Confirmations)
					{
						shell.Output("App: " + confirmation.Caption + " - Warning: " + confirmation.Detail, true);
					}
				}

				// A message box is shown only on failure; success and warnings go to the output
				// alone.
				shell.ShowMessage("App Installs", installsText + " failed.", PackIconMaterialDesignKind.None);
			}

			shell.ResumeOutput();
		}

		/// <summary>
		/// Same install flow as the view-model overload, but it reads and changes the App objects
		/// directly.
		/// </summary>
		public async Task InstallApps(IEnumerable<App> apps, Domain installDomain)
		{
			var shell = IoC.Get<ShellViewModel>();
			shell.Output("Installing application(s)...", true);

			// Install apps
			var installAppsRequest = new InstallAppsRequest { SkipVersionChecks = true };

			var environment = IoC.Get<Shell.Environment.Environment>();

			// sort the apps to install
			var appsToInstall = SortApps(apps);

			// Ignore license permissons on install. This will restore the original values after install.
			Dictionary<App, (LicenseRequirement licenseRequirement, AppPermissionMode permissionMode)> existingAppLicenses = null;

			foreach (var app in appsToInstall)
			{
				if (environment.IgnoreLicensePermissions)
				{
					if (existingAppLicenses == null)
					{
						existingAppLicenses = new Dictionary<App, (LicenseRequirement, AppPermissionMode)>();
					}

					existingAppLicenses.Add(app, (app.LicenseRequirements, app.PermissionMode));
					app.LicenseRequirements = new LicenseRequirement();
					app.PermissionMode = AppPermissionMode.LicenseBased;
				}

				// Publish as development apps and add them to the request
				if (app.AppPublishing == null) app.AppPublishing = new AppPublishing();
				if (app.AppPublishing.Info == null) app.AppPublishing.Info = new ProductInfo();
				app.AppPublishing.Info.DeliveryType = ProductDeliveryType.Development;

				installAppsRequest.Apps.Add(app);
			}

			var controllerSettings = new ControllerSettings(new SessionInstance(environment.Session, installDomain, null));
			var appController = new AppController(controllerSettings, new ControllerState());
			var result = await AsyncResult.ProxyAsync(taskCompletion =>
			{
				if (environment.RunDeployments)
				{
					appController.UpgradeApps(installAppsRequest, r => taskCompletion.SetResult(r));
				}
				else
				{
					appController.InstallApps(installAppsRequest, r => taskCompletion.SetResult(r));
				}
			});

			foreach (var app in appsToInstall)
			{
				if (result.CompletedWithoutErrors)
				{
					shell.Output(app.Name + " installed.", true);
				}

				if (environment.IgnoreLicensePermissions)
				{
					app.LicenseRequirements = existingAppLicenses[app].licenseRequirement;
					app.PermissionMode = existingAppLicenses[app].permissionMode;
				}
			}

			shell.SuspendOutput();

			var installsText = installAppsRequest.Apps.Count > 1 ? "Installs" : "Install";
			if (result.CompletedWithoutErrors)
			{
				if (result.HasConfirmations)
				{
					shell.Output(installsText + " completed with the following warnings:", true);

					foreach (var confirmation in result.Confirmations)
					{
						shell.Output("App: " + confirmation.Caption + " - Error: " + confirmation.Detail, true);
					}
				}
				else
				{
					shell.Output(installsText + " completed.", true);
				}
			}
			else
			{
				shell.Output(installsText + " failed with the following errors:", true);

				foreach (var error in result.Errors)
				{
					if (!String.IsNullOrEmpty(error.Caption))
					{
						shell.Output("App: " + error.Caption + " - Error: " + error.Detail, true);
					}
					else
					{
						shell.Output(error.Detail, true);
					}
				}

				if (result.HasConfirmations)
				{
					shell.Output(installsText + " also had the following warnings:", true);

					foreach (var confirmation in result.Confirmations)
					{
						shell.Output("App: " + confirmation.Caption + " - Error: " + confirmation.Detail, true);
					}
				}

				shell.ShowMessage("App Installs", installsText + " failed.", PackIconMaterialDesignKind.None);
			}

			shell.ResumeOutput();
		}

		/// <summary>
		/// These flags are true while the matching shared counter is above zero. AppNameChanged
		/// reads IsAppOpening to skip its rename pass while apps are being loaded.
		/// </summary>
		public bool IsAppOpening => _appOpeningCount > 0;

		public bool IsAppChanging => _appChangingCount > 0;

		public bool IsPublishing => _publishingCount > 0;

		/// <summary>
		/// Only file-backed entries contribute names, sorted and then de-duplicated. Apps loaded
		/// from repository definitions or domain schemas are not listed.
		/// </summary>
		public IEnumerable<string> AppNames => _appFiles.OfType<AppFileInfo>().Select(a => a.Name).OrderBy(s => s).Distinct();

		/// <summary>
		/// Asks the repository for the revision that the given revision of devGroup and
		/// targetDevGroup share. Any failure yields null, and only authentication and repository
		/// errors are reported to the output.
		/// </summary>
		public async Task<AppRevision> FindCommonAncestorAsync(string name, string devGroup, long revision, string targetDevGroup)
		{
			var webServiceClient = CreateServiceClient();

			AppRevision appRevision = null;
			try
			{
				appRevision = await webServiceClient.FindCommonAncestor(name, devGroup, revision, targetDevGroup);
			}
			catch (AuthenticationException ae)
			{
				IoC.Get<ShellViewModel>().Output("Authentication failed. If you do not have a developer account with alnevan, please contact us.", true);
			}
			catch (AppRepositoryException e)
			{
				IoC.Get<ShellViewModel>().Output("Error from the app repository: " + e.Message, true);
			}
			catch (Exception)
			{
				return null;
			}

			return appRevision;
		}

		/// <summary>
		/// Lists the definitions of one dev group, or an empty list on failure. Reference loading
		/// fills _definitionCache from this call.
		/// </summary>
		public async Task<List<Definition>> GetAppDefinitionsAsync(string devGroup)
		{
			var webServiceClient = CreateServiceClient();
			try
			{
				return await webServiceClient.GetDevGroupApps(devGroup);
			}
			catch(AuthenticationException ae)
			{
				IoC.Get<ShellViewModel>().Output("Authentication failed. If you do not have a developer account with alnevan, please contact us.", true);
			}
			catch (AppRepositoryException e)
			{
				IoC.Get<ShellViewModel>().Output("Error from the app repository: " + e.Message, true);
			}
			catch
			{
				IoC.Get<ShellViewModel>().Output($"Failed to load definitions from the app repository.", true);
			}

			return new List<Definition>();
		}

		public async Task<List<Definition>> GetAppDefinitionsAsync()
		{
			var webServiceClient = CreateServiceClient();
			try
			{
				return (await webServiceClient.GetDefinitions()).Definitions;
			}
			catch (AuthenticationException ae)
			{
				IoC.Get<ShellViewModel>().Output("Authentication failed. If you do not have a developer account with alnevan, please contact us.", true);
			}
			catch (AppRepositoryException e)
			{
				IoC.Get<ShellViewModel>().Output("Error from the app repository: " + e.Message, true);
			}
			catch
			{
				IoC.Get<ShellViewModel>().Output($"Failed to load definitions from the app repository.", true);
			}

			return new List<Definition>();
		}

		/// <summary>
		/// Without a revision this fetches the current definition. Both overloads return null on
		/// any failure, and callers use ?.Content to cope with that.
		/// </summary>
		public async Task<GetDefinition> GetAppDefinitionAsync(string name, string devGroup)
		{
			var webServiceClient = CreateServiceClient();

			GetDefinition definition = null;
			try
			{
				definition = await webServiceClient.GetDefinition(name, devGroup);
			}
			catch (AuthenticationException ae)
			{
				IoC.Get<ShellViewModel>().Output("Authentication failed. If you do not have a developer account with alnevan, please contact us.", true);
			}
			catch (AppRepositoryException e)
			{
				IoC.Get<ShellViewModel>().Output("Error from the app repository: " + e.Message, true);
			}
			catch (Exception ex)
			{
				return null;
			}

			return definition;
		}

		public async Task<GetDefinition> GetAppDefinitionAsync(string name, string devGroup, long revision)
		{
			var webServiceClient = CreateServiceClient();

			GetDefinition definition = null;
			try
			{
				definition = await webServiceClient.GetDefinition(name, devGroup, revision);
			}
			catch (AuthenticationException ae)
			{
				IoC.Get<ShellViewModel>().Output("Authentication failed. If you do not have a developer account with alnevan, please contact us.", true);
			}
			catch (AppRepositoryException e)
			{
				IoC.Get<ShellViewModel>().Output("Error from the app repository: " + e.Message, true);
			}
			catch (Exception ex)
			{
				return null;
			}

			return definition;
		}

		/// <summary>
		/// Asks the platform for the compiled definition of an app in installDomain. It returns the
		/// info on success and null for ordinary errors. When the first error is APIErrorGeneral,
		/// it throws PlatformNotAvailableException instead.
		/// </summary>
		public async Task<CompiledAppInfo> GetCompiledApplicationInfoAsync(string name, Domain installDomain)
		{
			var shell = IoC.Get<ShellViewModel>();

			var controllerSettings = new ControllerSettings(new SessionInstance(IoC.Get<Shell.Environment.Environment>().Session, installDomain, null));

			var appController = new AppController(controllerSettings, new ControllerState());

			var result = await AsyncResult.ProxyAsync<CompiledAppInfo>(taskCompletion =>
			{
				appController.GetCompiledAppDef(name, r =>	
				{
					taskCompletion.SetResult(r);
				});
			});

			if (result.CompletedWithoutErrors)
			{
				return result.Result;
			}

			if (result.HasErrors)
			{
				if (result.Errors[0].Code == APIErrorCode.APIErrorGeneral)
				{
					throw new Error.PlatformNotAvailableException();
				}
			}

			return null;
		}

		/// <summary>
		/// Returns full definitions, with content, for every app in a dev group. On failure the
		/// result is an empty list.
		/// </summary>
		public async Task<List<GetDefinition>> GetDevGroupAppDefinitionsAsync(string devGroup)
		{
			var webServiceClient = CreateServiceClient();
			try
			{
				return await webServiceClient.GetDevGroupDefinitions(devGroup);
			}
			catch(AuthenticationException ae)
			{
				IoC.Get<ShellViewModel>().Output("Authentication failed. If you do not have a developer account with alnevan, please contact us.", true);
			}
			catch (AppRepositoryException e)
			{
				IoC.Get<ShellViewModel>().Output("Error from the app repository: " + e.Message, true);
			}
			catch
			{
				IoC.Get<ShellViewModel>().Output($"Failed to load definitions from the app repository.", true);
			}

			return new List<GetDefinition>();
		}

		public async Task<List<AppRevision>> GetAppDefinitionHistoryAsync(string name, string devGroup)
		{
			var webServiceClient = CreateServiceClient();
			try
			{
				return await webServiceClient.GetAppRevisions(name, devGroup);
			}
			catch(AuthenticationException ae)
			{
				IoC.Get<ShellViewModel>().Output("Authentication failed. If you do not have a developer account with alnevan, please contact us.", true);
			}
			catch (AppRepositoryException e)
			{
				IoC.Get<ShellViewModel>().Output("Error from the app repository: " + e.Message, true);
			}
			catch
			{
				IoC.Get<ShellViewModel>().Output($"Failed to load revisions from the app repository.", true);
			}

			return new List<AppRevision>();
		}

		public async Task<List<GetProject>> GetProjectsAsync()
		{
			var webServiceClient = CreateServiceClient();

			try
			{
				return (await webServiceClient.GetActiveProjects()).Projects;
			}
			catch(AuthenticationException ae)
			{
				IoC.Get<ShellViewModel>().Output("Authentication failed. If you do not have a developer account with alnevan, please contact us.", true);
			}
			catch (AppRepositoryException e)
			{
				IoC.Get<ShellViewModel>().Output("Error from the app repository: " + e.Message, true);
			}
			catch
			{
				IoC.Get<ShellViewModel>().Output($"Failed to get projects from the app repository.", true);
			}

			return new List<GetProject>();
		}

		/// <summary>
		/// Returns true once the repository call completes. Authentication and repository errors
		/// return false after an output line, and any other exception reaches the caller.
		/// </summary>
		public async Task<bool> Unpublish(string name, string devGroup)
		{
			var webServiceClient = CreateServiceClient();

			try
			{
				await webServiceClient.Unpublish(devGroup, name);
				return true;
			}
			catch(AuthenticationException ae)
			{
				IoC.Get<ShellViewModel>().Output("Authentication failed. If you do not have a developer account with alnevan, please contact us.", true);
			}
			catch (AppRepositoryException e)
			{
				IoC.Get<ShellViewModel>().Output("Error from the app repository: " + e.Message, true);
			}

			return false;
		}

		/// <summary>
		/// Credentials can be overridden, for example to test a login before it is stored. Only a
		/// non-null username switches to the override pair. A missing environment list from the
		/// service is returned as an empty list.
		/// </summary>
		public async Task<List<GetUserEnvironment>> GetUserEnvironments(string usernameOverride = null, byte[] passwordOverride = null, bool promptOnAuthenticationFailed = false, bool rethrowAuthenticationException = false)
		{
			AppRepository.Client.WebServiceClient webServiceClient = null;
			if (usernameOverride != null)
			{
				webServiceClient = CreateServiceClient(usernameOverride, passwordOverride);
			}
			else
			{
				webServiceClient = CreateServiceClient();
			}
			try
			{
				return (await webServiceClient.GetUserEnvironments()).UserEnvironments ?? new List<GetUserEnvironment>();
			}
			catch (AuthenticationException ae)
			{
				// An interactive caller gets an error dialog, others get an output line. With
				// rethrowAuthenticationException set, the caller also receives the exception after
				// the message.
				if (promptOnAuthenticationFailed)
				{
					IoC.Get<ShellViewModel>().ShowError("Authentication failed. If you do not have a developer account with alnevan, please contact us.");
				}
				else
				{
					IoC.Get<ShellViewModel>().Output("Authentication failed. If you do not have a developer account with alnevan, please contact us.", true);
				}

				if (rethrowAuthenticationException)
				{
					throw;
				}
			}
			catch (AppRepositoryException e)
			{
				IoC.Get<ShellViewModel>().Output("Error from the app repository: " + e.Message, true);
			}

			return new List<GetUserEnvironment>();
		}

		public App GetAppFromReference(AppRef app)
		{
			return GetAppByName(app.Ref);
		}

		/// <summary>
		/// The root name is what the app extends, or its own name when it extends nothing. For
		/// example, Sales extending Core has root name Core, and Core has root name Core.
		/// </summary>
		public string GetAppRootName(App app)
		{
			if (string.IsNullOrEmpty(app.Extends))
			{
				return app.Name;
			}
			else
			{
				return app.Extends;
			}
		}

		/// <summary>
		/// Reads only as far as the root element and takes its Extends attribute, falling back to
		/// Name, so the whole definition is not loaded. A missing file, or a root with neither
		/// attribute, gives null.
		/// </summary>
		public async Task<string> GetRootNameFromDefinitionAsync(WorkspaceService.WorkspaceDefinition definition)
		{
			if (!System.IO.File.Exists(definition.FullPath))
			{
				return null;
			}

			var filename = definition.FullPath;
			var settings = new System.Xml.XmlReaderSettings { Async = true };
			using (var reader = System.Xml.XmlReader.Create(filename, settings))
			{
				await reader.MoveToContentAsync();
				var rootName = reader.GetAttribute("Extends");
				if (string.IsNullOrEmpty(rootName))
				{
					rootName = reader.GetAttribute("Name");
				}

				return rootName;
			}
		}

		/// <summary>
		/// The registry can hold several entries with one name, for example a view model added
		/// through AddApp and a loaded reference. An entry with a loaded App is preferred. With no
		/// entry the result is null, and with an entry that is not loaded yet the result is also
		/// null.
		/// </summary>
		public App GetAppByName(string name)
		{
			var apps = _appFiles.Where(a => a.Name == name);

			var appInfo = apps.FirstOrDefault(a => a.App != null) ?? apps.FirstOrDefault();
			if (appInfo == null)
			{
				return null;
			}

			return appInfo.App;
		}

		/// <summary>
		/// Lazily yields every loaded app whose root name matches. That is the app named name plus
		/// every app that extends it.
		/// </summary>
		public IEnumerable<App> GetAppsByRootName(string name)
		{
			foreach (AppInfo info in _appFiles.Where(a => a.App != null && GetAppRootName(a.App) == name))
			{
				yield return info.App;
			}
		}

		/// <summary>
		/// Repairs an app's reference list. It first drops references to the app itself, then adds
		/// a reference for every other app named in a parent entity definition or in a composite
		/// linked entity name of an attribute. AddAppReference ignores self and duplicate names, so
		/// repeated calls add nothing new.
		/// </summary>
		public void AddMissingAppReferences(App app)
		{
			var badReferences = app.Apps.Where(a => a.Name == app.Name).ToArray();
			if (badReferences.Any())
			{
				foreach (AppRef badReference in badReferences)
				{
					app.Apps.Remove(badReference);
				}
			}

			foreach (var entityDef in app.EntityDefs)
			{
				foreach (var parentEntityDef in entityDef.ParentEntityDefs)
				{
					var parentEntityDefAppName = ObjectNameHelper.GetAppNameFromRefValue(parentEntityDef.Name);
					if (!string.IsNullOrEmpty(parentEntityDefAppName))
					{
						AddAppReference(app, parentEntityDefAppName);
					}
				}

				foreach (var attribute in entityDef.Attributes)
				{
					if (!string.IsNullOrEmpty(attribute.LinkedEntityDefName) && ObjectNameHelper.IsCompositeName(attribute.LinkedEntityDefName))
					{
						var linkedEntityDefAppName = ObjectNameHelper.GetAppNameFromRefValue(attribute.LinkedEntityDefName);
						AddAppReference(app, linkedEntityDefAppName);
					}
				}
			}
		}

		/// <summary>
		/// The qualified name is split into its app part and object part. The app part matches
		/// either the declaring app's name or the app it extends, so an entity definition extended
		/// in a derived app is found as well.
		/// </summary>
		public IEnumerable<AppResource<EntityDef>> GetEntityDefs(App currentApp, string fullyQualifiedEntityDefName)
		{
			string entityDefAppName = ObjectNameHelper.GetAppNameFromRefValue(fullyQualifiedEntityDefName);
			string entityDefName = ObjectNameHelper.GetObjectNameFromCompositeName(fullyQualifiedEntityDefName);
			return GetAllResourcesForApp<EntityDef>(currentApp, a => a.EntityDefs).Where(ed => (ed.App.Name == entityDefAppName || ed.App.Extends == entityDefAppName) && ed.Resource.Name == entityDefName);
		}

		/// <summary>
		/// Lazily yields the ancestors of an entity definition in the order direct parent, then
		/// that parent's ancestors depth-first, then the next parent. With returnCore the core base
		/// entity is yielded last, just once, because recursive calls pass false. The reentrancy
		/// context's Items list skips parents already visited and stops cycles. It is held open by
		/// the using block for as long as the sequence is being enumerated.
		/// </summary>
		public IEnumerable<AppResource<EntityDef>> GetParentEntityDefs(App currentApp, App entityDefApp, EntityDef entityDef, bool returnCore = true)
		{
			using (var context = ReentrancyContext<string>.GetReentrancyContext())
			{
				context.Items.Add(ObjectNameHelper.CreateCompositeObjectName(entityDefApp.Name, entityDef.Name));
				foreach (var parentEntityDef in entityDef.ParentEntityDefs)
				{
					if (context.Items.Contains(parentEntityDef.Name))
					{
						continue;
					}

					// When the current app extends the parent's app, the current app's own entity
					// definition of that name is yielded first, before the version from the app it
					// extends.
					if (currentApp.Extends == ObjectNameHelper.GetAppNameFromRefValue(parentEntityDef.Name))
					{
						var parentEntityDefFromCurrentApp = currentApp.EntityDefs.FirstOrDefault(ed => ed.Name == ObjectNameHelper.DequalifyIfNecessary(parentEntityDef.Name));
						if (parentEntityDefFromCurrentApp != null)
						{
							yield return new AppResource<EntityDef> { App = currentApp, Resource = parentEntityDefFromCurrentApp };
						}
					}

					var parentApp = GetAppByName(ObjectNameHelper.GetAppNameFromRefValue(parentEntityDef.Name));
					var fullParentEntityDef = parentApp?.EntityDefs.FirstOrDefault(ed => ed.Name == ObjectNameHelper.DequalifyIfNecessary(parentEntityDef.Name));
					// The check against entityDef stops an entity definition that names itself as
					// parent from recursing into itself.
					if (fullParentEntityDef != null && fullParentEntityDef != entityDef)
					{
						yield return new AppResource<EntityDef> { App = parentApp, Resource = fullParentEntityDef };

						foreach (var parentEntityDefParent in GetParentEntityDefs(currentApp, parentApp, fullParentEntityDef, false))
						{
							yield return parentEntityDefParent;
						}
					}
				}

				if (returnCore)
				{
					var coreApp = GetAppByName("alnevan_Core");
					if (coreApp == null)
					{
						yield break;
					}

					// First throws if the core app has no alnevan_Base entity. A missing core app
					// just ends the sequence.
					yield return new AppResource<EntityDef> { App = coreApp, Resource = coreApp.EntityDefs.First(ed => ed.Name == ObjectNameHelper.DequalifyIfNecessary("alnevan_Core.alnevan_Base")) };
				}
			}
		}

		/// <summary>
		/// Tests the ancestor chain without the core base entity, so asking about the base entity's
		/// own name is false unless it is declared in the chain.
		/// </summary>
		public bool IsEntityDefParentedBy(App currentApp, App entityDefApp, EntityDef entityDef, string parentEntityDefName)
		{
			return GetParentEntityDefs(currentApp, entityDefApp, entityDef, false).Any(ped => ped.Resource.Name == parentEntityDefName);
		}

		/// <summary>
		/// Collects resources for a report from every app it references. For each app it returns
		/// first what that app's references provide, then its extended apps and its own. For
		/// data-source types it also appends the report's own data sources, which carry no App.
		/// </summary>
		public IEnumerable<AppResource<T>> GetResourcesForExternalReport<T>(ExternalReport report, Func<App, IEnumerable<T>> getResources)
		{
			foreach (var reportAppRef in report.AppRefs())
			{
				var app = GetAppByName(reportAppRef.Name());
				foreach (var fromAppRef in GetResourcesFromAppReferences(app, getResources))
				{
					yield return fromAppRef;
				}

				foreach (var fromApp in GetResourcesForApp(app, getResources))
				{
					yield return fromApp;
				}
			}

			if (typeof(T).IsAssignableTo(typeof(DataSourceBase)))
			{
				var dataSources = report.DataSources();
				if (dataSources != null)
				{
					foreach (var component in dataSources.OfType<T>().Select(c => new AppResource<T> { Resource = c }))
					{
						yield return component;
					}
				}
			}
		}

		/// <summary>
		/// Order matters to callers that take the first match or let later entries win. Referenced
		/// apps come first, each with its extended apps, then the app's extended apps, then its own
		/// resources. A null resource list from getResources is skipped at each step.
		/// </summary>
		public IEnumerable<AppResource<T>> GetAllResourcesForApp<T>(App app, Func<App, IEnumerable<T>> getResources)
		{
			foreach (var fromAppRef in GetResourcesFromAppReferences(app, getResources))
			{
				yield return fromAppRef;
			}

			foreach (var fromExtendedApp in GetExtendedResources(app, getResources))
			{
				yield return fromExtendedApp;
			}

			var resources = getResources(app);
			if (resources != null)
			{
				foreach (var component in resources.Select(c => new AppResource<T> { Resource = c, App = app }))
				{
					yield return component;
				}
			}
		}

		/// <summary>
		/// Like GetAllResourcesForApp but without the app's references: extended apps first, then
		/// the app itself.
		/// </summary>
		public IEnumerable<AppResource<T>> GetResourcesForApp<T>(App app, Func<App, IEnumerable<T>> getResources)
		{
			foreach (var fromExtendedApp in GetExtendedResources(app, getResources))
			{
				yield return fromExtendedApp;
			}

			var resources = getResources(app);
			if (resources != null)
			{
				foreach (var component in resources.Select(c => new AppResource<T> { Resource = c, App = app }))
				{
					yield return component;
				}
			}
		}

		/// <summary>
		/// References that cannot be resolved in the registry are skipped. Each resolved reference
		/// contributes its extended apps' resources and then its own, but not its further
		/// references.
		/// </summary>
		public IEnumerable<AppResource<T>> GetResourcesFromAppReferences<T>(App app, Func<App, IEnumerable<T>> getResources)
		{
			foreach (var appReference in app.Apps)
			{
				var referencedApp = GetAppFromReference(appReference);
				if (referencedApp == null)
				{
					continue;
				}

				foreach (var fromReferencedApp in GetExtendedResources(referencedApp, getResources))
				{
					yield return fromReferencedApp;
				}

				var resources = getResources(referencedApp);
				if (resources != null)
				{
					foreach (var component in resources.Select(c => new AppResource<T> { Resource = c, App = referencedApp }))
					{
						yield return component;
					}
				}
			}
		}

		public IEnumerable<AppResource<T>> GetExtendedResources<T>(App app, Func<App, IEnumerable<T>> getResources)
		{
			foreach (var extendedApp in GetExtendedApps(app))
			{
				var resources = getResources(extendedApp);
				if (resources == null)
				{
					continue;
				}

				foreach (var component in resources.Select(c => new AppResource<T> { Resource = c, App = extendedApp }))
				{
					yield return component;
				}
			}
		}

		/// <summary>
		/// Returns the first attribute of that name that is not a Template placeholder, after
		/// inheritance and template expansion. Empty entity or attribute names give null.
		/// </summary>
		public EntityDefAttribute ResolveAttributeForEntityDef(App app, string entityDef, string attributeName)
		{
			if (string.IsNullOrEmpty(entityDef) || string.IsNullOrEmpty(attributeName))
			{
				return null;
			}

			return GetAllAttributesForEntityDef(app, entityDef).FirstOrDefault(a => a.Name == attributeName && a.DataType != EntityAttributeDataType.Template);
		}
		/// <summary>
		/// Builds the effective attribute list of an entity definition, across every app that
		/// declares or extends it, its ancestors and its templates. Attributes arrive base-first
		/// from GetAttributesForEntityDef. A later attribute with the same name removes the earlier
		/// one and is appended, so the most derived definition wins and the attribute moves to the
		/// end.
		/// </summary>
		public IEnumerable<EntityDefAttribute> GetAllAttributesForEntityDef(App currentApp, string entityDefName)
		{
			var name = ObjectNameHelper.GetObjectNameFromCompositeName(entityDefName);
			var appName = ObjectNameHelper.GetAppNameFromRefValue(entityDefName);
			var entityDefs = GetAllResourcesForApp(currentApp, a => a.EntityDefs)
				.Where(ed => (ed.App.Name == appName || ed.App.Extends == appName) && ed.Resource.Name == name);

			var attributes = new List<EntityDefAttribute>();
			foreach (var attribute in entityDefs.SelectMany(ed => GetAttributesForEntityDef(currentApp, ed.App, ed.Resource)))
			{
				if (!string.IsNullOrEmpty(attribute.Template))
				{
					// This is an attribute template - replace the attribute with all of the
					// attributes defined as part of the template.  Ex:
					// TEMPLATE: [Name]Status with Invalid = "1" Valid = "Valid" Expired  = "Expired"
					// ATTRIBUTE: WingStatus / alnevan_AEC_Resources.WingStatus
					var templateAppName = ObjectNameHelper.GetAppNameFromRefValue(attribute.Template);
					var templateName = ObjectNameHelper.GetObjectNameFromCompositeName(attribute.Template);
					// Templates are looked up in every loaded app that has the template's app as
					// root, together with the apps they extend. The first match is used.
					var template = GetAppsByRootName(templateAppName).SelectMany(ta => GetResourcesForApp(ta, a => a.AttributeTemplates
						.Where(at => at.Name == templateName))).FirstOrDefault();
					if (template != null)
					{
						foreach (var templateAttribute in template.Resource.Attributes)
						{
							var tempAttribute = new EntityDefAttribute(templateAttribute);
							tempAttribute.Name = tempAttribute.Name.Replace("[Name]", attribute.Name);
							// An expanded template attribute always replaces an existing one of
							// the same name, for example an earlier WingStatus.
							var index = attributes.FindIndex(a => a.Name == tempAttribute.Name);
							if (index >= 0)
							{
								attributes.RemoveAt(index);
							}
							attributes.Add(tempAttribute);
						}
					}
				}
				else
				{
					var index = attributes.FindIndex(a => a.Name == attribute.Name);
					if (index >= 0)
					{
						// A Template-typed attribute never replaces an existing attribute of the
						// same name; it only adds itself when the name is new.
						if (attribute.DataType != EntityAttributeDataType.Template)
						{
							attributes.RemoveAt(index);
							attributes.Add(attribute);
						}
					}
					else
					{
						attributes.Add(attribute);
					}
				}
			}

			return attributes;
		}

		/// <summary>
		/// Reverses the ancestor sequence so the attributes of the core base entity come first and
		/// the entity's own attributes come last, which lets GetAllAttributesForEntityDef give
		/// later entries priority.
		/// </summary>
		public IEnumerable<EntityDefAttribute> GetAttributesForEntityDef(App currentApp, App entityDefApp, EntityDef entityDef)
		{
			var parentEntityDefs = GetParentEntityDefs(currentApp, entityDefApp, entityDef);
			foreach (var parentEntityDef in parentEntityDefs.Reverse())
			{
				foreach (var parentEntityDefAttribute in parentEntityDef.Resource.Attributes)
				{
					yield return parentEntityDefAttribute;
				}
			}

			foreach (var attribute in entityDef.Attributes)
			{
				yield return attribute;
			}
		}

		/// <summary>
		/// Finds a resource by qualified name in the place its app part points to. When that app
		/// part differs from the app's root name, the resource belongs to an imported app, so only
		/// references are searched. Otherwise the extended apps are searched first and then the app
		/// itself. For example, with Sales extending Core, "Core.Form1" searches Core and then
		/// Sales, while "Other.Form1" searches Sales' references. The first match wins, and there
		/// is null when nothing matches.
		/// </summary>
		public T GetResourceByName<T>(string name, App app, Func<App, IEnumerable<T>> getResources, Func<T, string> getResourceName) where T : class
		{
			var resourceName = ObjectNameHelper.DequalifyMultiplePartName(name);

			if (ObjectNameHelper.GetAppNameFromRefValue(name) != GetAppRootName(app))
			{
				// app is an import app for this resource. No need to check parent apps.
				var appResources = GetResourcesFromAppReferences(app, getResources);
				foreach (var appResource in appResources)
				{
					if (getResourceName(appResource.Resource) == resourceName)
					{
						return appResource.Resource;
					}
				}
			}
			else
			{
				// This resource belongs to this app. Check our parent apps.
				var extendedResources = GetExtendedResources(app, getResources);
				foreach (var extendedResource in extendedResources)
				{
					if (getResourceName(extendedResource.Resource) == resourceName)
					{
						return extendedResource.Resource;
					}
				}

				var resources = getResources(app);
				if (resources != null)
				{
					foreach (var resource in resources)
					{
						if (getResourceName(resource) == resourceName)
						{
							return resource;
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Yields the same-named entity definition from each app in the extension chain that
		/// declares one.
		/// </summary>
		public IEnumerable<AppResource<EntityDef>> GetExtendedEntityDefs(App app, EntityDef entityDef)
		{
			var extendedApps = GetExtendedApps(app);
			foreach (var extendedApp in extendedApps)
			{
				var fullEntityDef = extendedApp.EntityDefs.FirstOrDefault(e => e.Name == entityDef.Name);
				if (fullEntityDef != null)
				{
					yield return new AppResource<EntityDef> { Resource = fullEntityDef, App = extendedApp };
				}
			}
		}

		/// <summary>
		/// Walks an app's references depth-first. Each resolved reference is yielded, then its
		/// Extends app, then that app's own references. The shared reentrancy context records every
		/// reference and Extends name already met, so each name is visited once even when several
		/// apps point to it.
		/// </summary>
		public IEnumerable<App> GetReferencedAppsForApp(App app)
		{
			using (var context = ReentrancyContext<string>.GetReentrancyContext())
			{
				foreach (var appReference in app.Apps)
				{
					if (context.Items.Contains(appReference.Ref))
					{
						continue;
					}

					context.Items.Add(appReference.Ref);
					var referencedApp = GetAppFromReference(appReference);
					if (referencedApp is null)
					{
						// missing app
						continue;
					}

					yield return referencedApp;

					if (!string.IsNullOrEmpty(referencedApp.Extends) && !context.Items.Contains(referencedApp.Extends))
					{
						context.Items.Add(referencedApp.Extends);

						var extensionApp = GetAppByName(referencedApp.Extends);
						if (extensionApp == null)
						{
							continue;
						}

						yield return extensionApp;

						foreach (var app2 in GetReferencedAppsForApp(extensionApp))
						{
							yield return app2;
						}
					}
				}
			}
		}

		/// <summary>
		/// Walks up the Extends chain from app. Before each step up, it yields the app's references
		/// that are the extended app or extend the same app, then the extended app itself. For
		/// example, A extends B and B extends C gives A's matching references, B, B's matching
		/// references, then C. A name seen twice ends the walk, so circular Extends chains stop,
		/// and a missing ancestor ends it as well.
		/// </summary>
		public IEnumerable<App> GetExtendedApps(App app)
		{
			using (var context = ReentrancyContext<string>.GetReentrancyContext())
			{
				while (app != null && !string.IsNullOrEmpty(app.Extends))
				{
					if (context.Items.Contains(app.Name))
					{
						break;
					}

					foreach (var app2 in GetExtendedReferencedAppsForApp(app))
					{
						yield return app2;
					}

					if (context.Items.Contains(app.Extends))
					{
						break;
					}

					context.Items.Add(app.Extends);
					app = GetAppByName(app.Extends);
					if (app != null)
					{
						yield return app;
					}
				}
			}
		}

		/// <summary>
		/// Among an app's references, yields the one that is its Extends app, plus sibling apps
		/// that extend the same app together with their own siblings in turn. An app that extends
		/// nothing yields nothing.
		/// </summary>
		public IEnumerable<App> GetExtendedReferencedAppsForApp(App app)
		{
			if (string.IsNullOrEmpty(app.Extends))
			{
				yield break;
			}

			using (var context = ReentrancyContext<string>.GetReentrancyContext())
			{
				foreach (var appReference in app.Apps)
				{
					if (context.Items.Contains(appReference.Ref))
					{
						continue;
					}

					context.Items.Add(appReference.Ref);
					var referencedApp = GetAppFromReference(appReference);
					if (referencedApp == null)
					{
						continue;
					}

					if (referencedApp.Name == app.Extends)
					{
						yield return referencedApp;
					}
					else if (!string.IsNullOrEmpty(referencedApp.Extends))
					{
						if (referencedApp.Extends == app.Extends)
						{
							yield return referencedApp;

							foreach (var app2 in GetExtendedReferencedAppsForApp(referencedApp))
							{
								yield return app2;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Follows the ImportCultures chain by app name, yielding each app's cultures before those
		/// it imports. A missing or empty name, or an app not in the registry, ends the sequence.
		/// </summary>
		public IEnumerable<Culture> GetImportedCultures(string appName)
		{
			if (string.IsNullOrEmpty(appName))
			{
				yield break;
			}

			var importApp = GetAppByName(appName);
			if (importApp == null)
			{
				yield break;
			}

			foreach (var culture in importApp.Cultures.Cultures)
			{
				yield return culture;
			}

			if (!string.IsNullOrEmpty(importApp.Cultures.ImportCultures))
			{
				foreach (var importedCulture in GetImportedCultures(importApp.Cultures.ImportCultures))
				{
					yield return importedCulture;
				}
			}
		}

		public IEnumerable<Label> GetImportedCultureLabels(string appName, string cultureCode)
		{
			if (string.IsNullOrEmpty(appName))
			{
				yield break;
			}

			var importApp = GetAppByName(appName);
			if (importApp == null)
			{
				yield break;
			}

			// Labels from further imports are included only while each app in the chain has a
			// culture with the requested code. The chain stops at the first app without it.
			var importCulture = importApp.Cultures.Cultures.FirstOrDefault(c => c.Code == cultureCode);
			if (importCulture != null)
			{
				foreach (var label in importCulture.Labels.Values)
				{
					yield return label;
				}

				if (!string.IsNullOrEmpty(importApp.Cultures.ImportCultures))
				{
					foreach (var importedLabel in GetImportedCultureLabels(importApp.Cultures.ImportCultures, cultureCode))
					{
						yield return importedLabel;
					}
				}
			}
		}

		/// <summary>
		/// Rewrites the old app name to the new one in the properties of every view model in the
		/// app. It does nothing while apps are opening and for apps that extend another app.
		/// </summary>
		public void AppNameChanged(AppViewModel app, string oldName)
		{
			if (IsAppOpening || !string.IsNullOrEmpty(app.Extends))
			{
				return;
			}

			// Search all model views in app
			PropertiesSearch.Replace(oldName, app.Name, app.GetDescendants<ViewModel>());
		}

		/// <summary>
		/// The registry matches apps by object identity. Swapping in the new Resource keeps
		/// GetAppByName, AppUnloaded and name lookups pointing at the edited app.
		/// </summary>
		public void AppInfoChanged(AppViewModel app, App oldApp)
		{
			var appInfo = _appFiles.FirstOrDefault(a => a.App == oldApp);
			if (appInfo != null)
			{
				appInfo.App = app.Resource;
			}
		}

		/// <summary>
		/// Registers an in-memory app with an empty file name so it is resolvable by name. The
		/// first increment is what adds it to _appFiles.
		/// </summary>
		public void AddApp(AppViewModel app)
		{
			var appInfo = new AppFileInfo(string.Empty) { App = app.Resource };
			appInfo.IncrementReference();
		}

		/// <summary>
		/// Adds one reference to an app by name. An already registered app only has its count
		/// raised. Otherwise it is loaded as a reference from the given dev group or the fallback
		/// dev group, and the load registers it. The returned App is null if the load could not
		/// produce one.
		/// </summary>
		public async Task<App> AddReference(string name, string devGroup = null)
		{
			var appInfo = _appFiles.FirstOrDefault(a => a.Name == name);
			if (appInfo != null)
			{
				appInfo.IncrementReference();
			}
			else
			{
				appInfo = new AppDefinitionInfo(new Definition { Name = name, DevGroup = devGroup });
				await appInfo.LoadReferenceAsync();
			}

			return appInfo.App;
		}

		/// <summary>
		/// Same as the name-based overload, but the app is built from domain entity schemas instead
		/// of a definition.
		/// </summary>
		public async Task<App> AddReference(AppEntitySchemas appEntitySchemas)
		{
			var appInfo = _appFiles.FirstOrDefault(a => a.Name == appEntitySchemas.AppName());
			if (appInfo != null)
			{
				appInfo.IncrementReference();
			}
			else
			{
				appInfo = new AppDomainInfo(appEntitySchemas);
				await appInfo.LoadReferenceAsync();
			}

			return appInfo.App;
		}

		/// <summary>
		/// Drops one reference. The entry leaves the registry when its count reaches zero; nothing
		/// else is unloaded here.
		/// </summary>
		public void RemoveReference(string name)
		{
			var appInfo = _appFiles.FirstOrDefault(a => a.Name == name);
			if (appInfo != null)
			{
				appInfo.DecrementReference();
			}
		}

		/// <summary>
		/// Opens an app from a path and never throws for load errors. Failures come back as an
		/// UnloadedAppViewModel carrying the error message, marked not dirty. With clearCache, the
		/// shared definition cache is dropped afterwards, so the next open lists repository
		/// definitions again.
		/// </summary>
		public async Task<IAppViewModel> OpenAppAsync(string path, bool clearCache = true)
		{
			using (new AppOpening())
			{
				try
				{
					// A file inside the workspace folder is treated as a repository app. The
					// folder is the dev group and the file name is the app, so
					// "Workspace\G\Sales.xml" gives dev group G and app Sales. It opens that way
					// only when the workspace knows the definition.
					if (WorkspaceService.HasWorkspace && path.StartsWith(Settings.Settings.Workspace, StringComparison.OrdinalIgnoreCase))
					{
						string devGroup = Path.GetFileName(Path.GetDirectoryName(path));
						string appName = Path.GetFileNameWithoutExtension(path);
						var wsDefinition = await WorkspaceService.GetWorkspaceDefinitionAsync(devGroup, appName);
						if (wsDefinition != null)
						{
							// Passes true so the nested call also clears the cache; this call's
							// finally block clears it again.
							return await OpenAppFromRepositoryAsync(appName, devGroup, true);
						}
					}

					var appInfo = new AppFileInfo(path);
					await appInfo.LoadAppAsync();

					// The view model is constructed on a worker thread.
					return await Task.Run(() => new AppViewModel(appInfo.App) { Path = path });
				}
				catch (Exception ex)
				{
					var unloadedApp = new UnloadedAppViewModel
					{
						Name = Path.GetFileNameWithoutExtension(path),
						Path = path,
						Error = ex.Message
					};
					unloadedApp.ResetDirty(true);
					return unloadedApp;
				}
				finally
				{
					if (clearCache)
					{
						ClearDefinitionCache();
					}
				}
			}
		}

		/// <summary>
		/// Loads an app by name and dev group through the workspace, downloading it when needed. On
		/// failure the partly registered entry is released before the unloaded placeholder is
		/// returned.
		/// </summary>
		public async Task<IAppViewModel> OpenAppFromRepositoryAsync(string name, string devGroup, bool clearCache = true)
		{
			using (new AppOpening())
			{
				var appInfo = new AppDefinitionInfo(new Definition { Name = name, DevGroup = devGroup });
				try
				{
					await appInfo.LoadAppAsync();
					return await Task.Run(() => new AppViewModel(appInfo.App) { DevGroup = devGroup });
				}
				catch (Exception ex)
				{
					appInfo.UnloadApp();
					var unloadedApp = new UnloadedAppViewModel
					{
						Name = name,
						DevGroup = devGroup,
						Error = "App Unavailable: " + ex.Message
					};
					unloadedApp.ResetDirty(true);
					return unloadedApp;
				}
				finally
				{
					if (clearCache)
					{
						ClearDefinitionCache();
					}
				}
			}
		}

		public void ClearDefinitionCache()
		{
			_definitionCache = null;
		}

		/// <summary>
		/// Releases the registry entry that holds this view model's App. Its references and Extends
		/// app are released with it when the count reaches zero.
		/// </summary>
		public void AppUnloaded(AppViewModel app)
		{
			var appInfo = _appFiles.FirstOrDefault(a => a.App == app.Resource);
			appInfo?.UnloadApp();
		}

		public void ProjectUnloaded()
		{
		}

		/// <summary>
		/// Writes the app's XML to its file. That is the view model's Path when set, otherwise its
		/// workspace definition path, with a new definition registered when none exists. StartNew
		/// with an async lambda yields a task of a task, so Unwrap makes the returned task finish
		/// only when the save has finished.
		/// </summary>
		public Task SaveApp(AppViewModel app)
		{
			return Task.Factory.StartNew(async () =>
			{
				XElement appElement = null;
				ServiceHelper.RunUnCompressedAndUnPacked(() =>
				{
					var loader = new AppLoader();
					appElement = loader.CreateXml(app.Resource);
				});

				var filePath = app.Path;
				if (string.IsNullOrEmpty(filePath))
				{
					var definition = await WorkspaceService.GetWorkspaceDefinitionAsync(app.DevGroup, app.Name);
					if (definition == null)
					{
						definition = new WorkspaceService.WorkspaceDefinition { Name = app.Name, DevGroup = app.DevGroup };
						await WorkspaceService.AddUpdateDefinitionAsync(app.DevGroup, app.Name, 0, null, null, false);
					}

					filePath = definition.FullPath;
				}

				// OnAfterSave runs in the finally block, so it follows OnBeforeSave even when
				// writing fails. The save event is published only after a successful write.
				app.OnBeforeSave();

				try
				{
					Directory.CreateDirectory(Path.GetDirectoryName(filePath));

					// Read-only files are checked out from source control first when that setting
					// is on. The read-only flag is then cleared either way so the write can
					// proceed.
					if (FileHelper.IsReadOnly(filePath))
					{
						if (Settings.Settings.CheckOutIfReadOnly)
						{
							IoC.Get<SourceControlService>().CheckOut(filePath);
						}

						FileHelper.RemoveReadOnly(filePath);
					}

					var settings = new XmlWriterSettings
					{
						OmitXmlDeclaration = true,
						Indent = true,
						CloseOutput = true,
					};

					using (var writer = XmlWriter.Create(filePath, settings))
					{
						appElement.Save(writer);
					}

					app.EventAggregator.PublishOnCurrentThread(new SaveEventMessage { App = app });
				}
				finally
				{
					app.OnAfterSave();
				}
			}).Unwrap();
		}

		/// <summary>
		/// Exports the app's XML to an arbitrary path. There is no read-only handling, no before or
		/// after save calls and no save event.
		/// </summary>
		public Task SaveApp(AppViewModel app, string path)
		{
			return Task.Factory.StartNew(() =>
			{
				ServiceHelper.RunUnCompressedAndUnPacked(() =>
				{
					var loader = new AppLoader();
					var appElement = loader.CreateXml(app.Resource);
					Directory.CreateDirectory(Path.GetDirectoryName(path));
					var settings = new XmlWriterSettings
					{
						OmitXmlDeclaration = true,
						Indent = true,
					};

					using (var writer = XmlWriter.Create(path, settings))
					{
						appElement.Save(writer);
					}
				});
			});
		}

		/// <summary>
		/// An empty or null name is invalid. Otherwise every character must be a letter, digit,
		/// dot, underscore or one of the allowed characters. Those are placed in the bracket
		/// expression as they are, so passing '-' gives [a-zA-Z0-9._-], where the hyphen is
		/// literal.
		/// </summary>
		public bool IsValidName(string name, params char[] allowedCharacters)
		{
			if (string.IsNullOrEmpty(name))
			{
				return false;
			}

			var characterString = string.Empty;
			if (allowedCharacters != null)
			{
				characterString = string.Join(string.Empty, allowedCharacters);
			}

			return Regex.IsMatch(name, "^[a-zA-Z0-9._" + characterString + "]*$");
		}

		/// <summary>
		/// Lazily orders apps so an app comes after the apps it references or extends. Each pass
		/// yields the first remaining app that references and extends none of the others still
		/// waiting. If every one does, as in a cycle, the first remaining app is yielded. For
		/// example, A references B, B extends C, and C stands alone: C comes first, then B, then A.
		/// </summary>
		private IEnumerable<AppViewModel> SortApps(IEnumerable<AppViewModel> appsToAdd)
		{
			var sortItems = new List<AppViewModel>(appsToAdd);
			while (sortItems.Count > 0)
			{
				bool added = false;
				foreach (var item in sortItems)
				{
					bool dependentOnOthers = true;
					foreach (var other in sortItems)
					{
						if (item != other)
						{
							if (item.Resource.Apps.Any(a => a.Ref == other.Name))
							{
								dependentOnOthers = false;
								break;
							}

							if (item.Resource.Extends == other.Name)
							{
								dependentOnOthers = false;
								break;
							}
						}
					}

					if (dependentOnOthers)
					{
						added = true;
						// Removing during the foreach is followed at once by break, so the loop
						// never advances over the changed list.
						sortItems.Remove(item);
						yield return item;
						break;
					}
				}

				if (!added)
				{
					var item = sortItems[0];
					sortItems.Remove(item);
					yield return item;
				}
			}
		}

		/// <summary>
		/// Same ordering as the view-model overload, applied to App objects.
		/// </summary>
		private IEnumerable<App> SortApps(IEnumerable<App> appsToAdd)
		{
			var sortItems = new List<App>(appsToAdd);
			while (sortItems.Count > 0)
			{
				bool added = false;
				foreach (var item in sortItems)
				{
					bool dependentOnOthers = true;
					foreach (var other in sortItems)
					{
						if (item != other)
						{
							if (item.Apps.Any(a => a.Ref == other.Name))
							{
								dependentOnOthers = false;
								break;
							}

							if (item.Extends == other.Name)
							{
								dependentOnOthers = false;
								break;
							}
						}
					}

					if (dependentOnOthers)
					{
						added = true;
						sortItems.Remove(item);
						yield return item;
						break;
					}
				}

				if (!added)
				{
					var item = sortItems[0];
					sortItems.Remove(item);
					yield return item;
				}
			}
		}

		private void CloseAllDocuments()
		{
			var shell = IoC.Get<IShell>();
			// ToArray takes a snapshot, because closing a document removes it from the collection
			// being iterated.
			foreach (var document in shell.Documents.ToArray())
			{
				shell.CloseDocument(document);
			}
		}

		/// <summary>
		/// Adds a reference to appName unless it is the app itself or is already referenced.
		/// </summary>
		private void AddAppReference(App app, string appName)
		{
			if (app.Name != appName)
			{
				if (!app.Apps.Any(a => a.Ref == appName))
				{
					app.Apps.Add(new AppRef { Ref = appName });
				}
			}
		}

		public static AppRepository.Client.WebServiceClient CreateServiceClient()
		{
			return CreateServiceClient(Settings.Settings.Username, Settings.Settings.Password);
		}

		/// <summary>
		/// Only the part of the username before the first "/" is sent. For example, "dev/team"
		/// becomes "dev", while a name starting with "/" is left unchanged. The stored password
		/// bytes are unprotected before use, and each client gets a five-minute timeout.
		/// </summary>
		public static AppRepository.Client.WebServiceClient CreateServiceClient(string username, byte[] password)
		{
			var user = username;
			int separatorIndex = user.IndexOf("/");
			if (separatorIndex > 0)
			{
				user = user.Substring(0, separatorIndex);
			}

			return new AppRepository.Client.WebServiceClient(ServiceUrl, user, CredentialManager.Unprotect(password)) { Timeout = TimeSpan.FromMinutes(5) };
		}

		/// <summary>
		/// Registry of loaded apps, maintained by the reference counting in AppInfo. An entry is
		/// present exactly while its count is above zero.
		/// </summary>
		private List<AppInfo> _appFiles = new List<AppInfo>();

		/// <summary>
		/// One loaded app and its reference count. Subclasses decide where the App comes from.
		/// IncrementReference and DecrementReference add the entry to the shell's
		/// ApplicationService registry on the first reference and remove it when the last one goes.
		/// </summary>
		private abstract class AppInfo
		{
			public AppInfo()
			{
				Shell = IoC.Get<ShellViewModel>();
			}

			public App App { get; set; }

			public virtual string Name => App?.Name ?? string.Empty;

			public int ReferenceCount { get; private set; }

			public ShellViewModel Shell { get; private set; }

			protected bool ReferencesLoaded { get; set; }

			/// <summary>
			/// Blocks the calling thread until the asynchronous load finishes.
			/// </summary>
			public void LoadApp()
			{
				LoadAppAsync().Wait();
			}

			public Task LoadAppAsync()
			{
				return LoadAppInternalAsync(false);
			}


			public Task LoadReferenceAsync()
			{
				return LoadAppInternalAsync(true);
			}

			public void IncrementReference()
			{
				if (ReferenceCount == 0)
				{
					Shell.ApplicationService._appFiles.Add(this);
				}

				ReferenceCount++;
			}

			public void DecrementReference()
			{
				ReferenceCount--;
				if (ReferenceCount == 0)
				{
					Shell.ApplicationService._appFiles.Remove(this);
				}
			}

			/// <summary>
			/// isReference loads the app as a dependency, which also means its own references are
			/// not loaded. referenceCount controls whether the load counts as a reference.
			/// forceAlnevanDevGroup makes the load use the fallback dev group.
			/// </summary>
			protected abstract Task LoadAppInternalAsync(bool isReference, bool referenceCount = true, bool forceAlnevanDevGroup = false);

			/// <summary>
			/// Gives every app in this app's reference list one more reference, loading the ones
			/// not yet registered. Each is loaded from the dev group and revision found in the
			/// cached definition listing, or from the fallback dev group when it is not listed.
			/// </summary>
			public async Task LoadReferencesAsync()
			{
				if (App.Apps.Count == 0)
				{
					return;
				}

				// Only get the repository definitions once per just looking at a single app
				if (_definitionCache == null)
				{
					_definitionCache = await Shell.ApplicationService.GetAppDefinitionsAsync(AlnevanDevGroup);
				}

				// Set before the loop so that UnloadApp later releases these references, including
				// those whose load was only partly done.
				ReferencesLoaded = true;
				foreach (var appReference in App.Apps)
				{
					var appInfo = Shell.ApplicationService._appFiles.FirstOrDefault(ai => ai.Name == appReference.Ref);
					if (appInfo != null)
					{
						appInfo.IncrementReference();
					}
					else
					{
						var definition = _definitionCache.Where(d => d.Name == appReference.Ref).FirstOrDefault();
						await new AppDefinitionInfo(new Definition { Name = appReference.Ref, DevGroup = definition?.DevGroup, CurrentAppRevisionId = definition?.CurrentAppRevisionId ?? 0 }).LoadAppInternalAsync(true);
					}
				}
			}

			/// <summary>
			/// Returns true only for the call that released the last reference. That call also
			/// releases this app's loaded references, runs OnUnloadApp and announces the unload.
			/// </summary>
			public bool UnloadApp()
			{
				DecrementReference();
				if (ReferenceCount == 0)
				{
					if (ReferencesLoaded)
					{
						UnloadReferences();
					}

					OnUnloadApp();
					Shell.EventAggregator.PublishOnCurrentThread(new AppLoadEventMessage { Type = AppLoadEventMessage.AppLoadEventType.Unloaded, App = App });
					return true;
				}

				return false;
			}

			public void UnloadReferences()
			{
				if (App is null)
				{
					return;
				}

				foreach (var appReference in App.Apps)
				{
					var appInfo = Shell.ApplicationService._appFiles.FirstOrDefault(ai => ai.Name == appReference.Ref);
					if (appInfo != null)
					{
						appInfo.UnloadApp();
					}
				}
			}

			protected virtual void OnUnloadApp()
			{
			}
		}

		/// <summary>
		/// Builds the app from domain entity schemas in memory. Nothing is read from disk and no
		/// references are loaded.
		/// </summary>
		private class AppDomainInfo : AppInfo
		{
			private AppEntitySchemas AppEntitySchemas { get; set; }
			public AppDomainInfo(AppEntitySchemas appEntitySchemas)
			{
				AppEntitySchemas = appEntitySchemas;
			}

			/// <summary>
			/// A second load is a no-op and does not add a reference.
			/// </summary>
			protected override async Task LoadAppInternalAsync(bool isReference, bool referenceCount = true, bool forceAlnevanDevGroup = false)
			{
				if (App != null)
				{
					return;
				}

				App = AppEntitySchemas.CreateApp();
				if (referenceCount)
				{
					IncrementReference();
				}
			}
		}

		/// <summary>
		/// App loaded from an XML file on disk. Its Name comes from the loaded app, so it is empty
		/// until the load succeeds.
		/// </summary>
		private class AppFileInfo : AppInfo
		{
			public string Filename { get; private set; }

			public AppFileInfo(string filename)
			{
				Filename = filename;
			}

			protected override async Task LoadAppInternalAsync(bool isReference, bool referenceCount = true, bool forceAlnevanDevGroup = false)
			{
				await Task.Factory.StartNew(() =>
				{
					if (App != null)
					{
						return;
					}

					// The file must have an App root element, otherwise loading fails and nothing
					// is registered, because the count is only raised after a successful parse.
					var rootElement = XDocument.Load(Filename).Root;
					if (rootElement.Name.LocalName != "App")
					{
						throw new InvalidOperationException("XML is not a valid application");
					}

					var loader = new AppLoader();
					App = loader.CreateFromXml(rootElement);
				});

				if (referenceCount)
				{
					IncrementReference();
				}

				if (!isReference)
				{
					await LoadReferencesAsync();
				}
			}
		}

		/// <summary>
		/// App loaded through the workspace from a repository definition. Its Name comes from the
		/// definition, so the entry can be found by name while the app itself is still loading.
		/// </summary>
		private class AppDefinitionInfo : AppInfo
		{
			public override string Name => Definition.Name;

			public Definition Definition { get; private set; }

			public AppDefinitionInfo(Definition definition)
			{
				Definition = definition;
			}

			protected override async Task LoadAppInternalAsync(bool isReference, bool referenceCount = true, bool forceAlnevanDevGroup = false)
			{
				if (App != null)
				{
					return;
				}

				// App references can be incremented before the exact app is known. Setting this here fixes some cases.
				if (referenceCount)
				{
					IncrementReference();
				}

				string devGroup = Definition.DevGroup;
				if (forceAlnevanDevGroup || string.IsNullOrEmpty(devGroup))
				{
					devGroup = AlnevanDevGroup;
				}

				// A reference is refreshed from the repository when the workspace has no copy, or
				// when the copy is older than the listed current revision and the user has not
				// changed it. For example, listed revision 12 with an unmodified local revision 10
				// downloads revision 12, while a modified local copy is kept. A non-reference load
				// always gets a definition here, so it never downloads in this step.
				var definition = await Shell.ApplicationService.WorkspaceService.GetWorkspaceDefinitionAsync(devGroup, Name);
				if (!isReference && definition == null)
				{
					definition = new WorkspaceService.WorkspaceDefinition { Name = Name, DevGroup = devGroup };
				}

				if (definition == null || (isReference && (Definition.CurrentAppRevisionId > 0 && definition.Revision < Definition.CurrentAppRevisionId && !Shell.ApplicationService.WorkspaceService.HasUserModified(definition))))
				{
					var repositoryDefinition = await Shell.ApplicationService.GetAppDefinitionAsync(Name, devGroup);
					if (repositoryDefinition == null || repositoryDefinition.Content == null)
					{
						if (devGroup != AlnevanDevGroup)
						{
							// Retry once against the main dev group. referenceCount is false
							// because the count was already incremented at the top of this call.
							// forceAlnevanDevGroup stops further recursion, because the retry
							// takes the else branch when it also fails.
							await LoadAppInternalAsync(isReference, false, true);
						}
						else
						{
							Shell.Output($"Application reference {Name} could not be loaded.", true);
						}

						return;
					}

					// The downloaded content is stored in the workspace with its revision id, and
					// the returned definition gives the file path that is parsed below.
					definition = await Shell.ApplicationService.WorkspaceService.AddUpdateDefinitionAsync(devGroup, Name, repositoryDefinition.AppRevisionId, null, repositoryDefinition.Content, true, true);
				}

				// Parsing runs on a worker thread. Any exception propagates out of this load, so
				// OpenAppFromRepositoryAsync can turn it into an unloaded placeholder.
				await Task.Factory.StartNew(() =>
				{
					try
					{
						var rootElement = XDocument.Load(definition.FullPath).Root;
						if (rootElement.Name.LocalName != "App")
						{
							throw new InvalidOperationException("XML is not a valid application");
						}

						var loader = new AppLoader();
						App = loader.CreateFromXml(rootElement);
					}
					catch (XmlException xmlException)
					{
						if (isReference)
						{
							Shell.Output($"Application reference {Name} could not be loaded.", true);
							// The rethrown exception is prefixed with the definition's name and
							// keeps the original line and position, so the failing reference can
							// be told apart in the output.
							throw new XmlException($"{definition.Name}: {xmlException.Message}", xmlException, xmlException.LineNumber, xmlException.LinePosition);
						}
						else
						{
							throw;
						}
					}
				});

				if (!isReference)
				{
					await LoadReferencesAsync();
				}
				else
				{
					if (!string.IsNullOrEmpty(App.Extends))
					{
						// The .Extends app's reference count isn't incremented. This fixes that.
						var appInfo = Shell.ApplicationService._appFiles.FirstOrDefault(ai => ai.Name == App.Extends);
						if (appInfo != null)
						{
							appInfo.IncrementReference();
						}
						else
						{
							if (_definitionCache == null)
							{
								_definitionCache = await Shell.ApplicationService.GetAppDefinitionsAsync(AlnevanDevGroup);
							}
							// The Extends app is loaded from the dev group and revision found in
							// the cached listing, just as for references.
							var repositoryDefinition = _definitionCache.Where(d => d.Name == App.Extends).FirstOrDefault();
							await new AppDefinitionInfo(new Definition { Name = App.Extends, DevGroup = repositoryDefinition?.DevGroup, CurrentAppRevisionId = repositoryDefinition?.CurrentAppRevisionId ?? 0 }).LoadAppInternalAsync(true);
						}
					}

					Shell.Output($"Application reference {Name} loaded.", true);
				}

				// Every successful load announces the app. Reference loads also write a "loaded"
				// line to the output.
				Shell.EventAggregator.PublishOnCurrentThread(new AppLoadEventMessage { Type = AppLoadEventMessage.AppLoadEventType.Loaded, App = App });
			}

			/// <summary>
			/// Releases the reference on the Extends app that a reference load added. It is skipped
			/// when the Extends app is also in the reference list, where UnloadReferences already
			/// covers it.
			/// </summary>
			protected override void OnUnloadApp()
			{
				// remove reference on the Extends app
				// rare case: in case this app also has the Extends app declared as a reference, skip
				if (!string.IsNullOrEmpty(App?.Extends) && !App.Apps.Any(a => a.Ref == App.Extends))
				{
					var appInfo = Shell.ApplicationService._appFiles.FirstOrDefault(ai => ai.Name == App.Extends);
					if (appInfo != null)
					{
						appInfo.UnloadApp();
					}
				}

				base.OnUnloadApp();
			}
		}

		/// <summary>
		/// Each class hands one static counter to RecursiveCount by ref, so the base class changes
		/// the shared field itself and the matching Is... flag reads the same value.
		/// </summary>
		public sealed class AppOpening : RecursiveCount
		{
			protected override ref int ReferenceCount => ref _appOpeningCount;
		}

		public sealed class AppChanging : RecursiveCount
		{
			protected override ref int ReferenceCount => ref _appChangingCount;
		}

		public sealed class Publishing : RecursiveCount
		{
			protected override ref int ReferenceCount => ref _publishingCount;
		}

		/// <summary>
		/// Pairs a resource with the app it came from, so callers can tell which app in the
		/// reference or extension chain declared it. App is null for report data sources.
		/// </summary>
		public sealed class AppResource<TResource>
		{
			public TResource Resource { get; set; }
			public App App { get; set; }
		}
	}
}
