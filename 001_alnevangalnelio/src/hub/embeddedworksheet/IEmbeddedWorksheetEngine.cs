/*
 * Declares a worksheet engine contract covering template provisioning, requests, loading and
 * saving, parameterless New, Load, Modified, Persist and Reset event hooks, four template and
 * worksheet actions, and template validation returning Result.
 */
using System;
using System.Threading.Tasks;

namespace alnevan.galnelio.hub.embeddedworksheet;

public interface IEmbeddedWorksheetEngine
{
    bool CanSelectTemplate();

    ProvisionedTemplate? ProvisionTemplate(Guid templateGuid, string templateName, string templateType);

    Task<alnevan.galnelio.common.Result> RequestTemplate(Guid templateGuid, string templateName, string templateType);

    void LoadTemplate(long id);

    /// <summary>
    /// provisionedTemplate defaults to null, so callers may save without passing a template, and
    /// ProvisionTemplate's nullable return can be passed straight in.
    /// </summary>
    Task<alnevan.galnelio.common.Result> SaveTemplate(ProvisionedTemplate? provisionedTemplate = null);

    void NewEvent();

    void LoadEvent();

    void ModifiedEvent();

    void PersistEvent();

    void ResetEvent();

    // instance methods to call from LogActions
    void ChangeTemplateAction();

    void ResetTemplateAction();

    void DownloadEmbeddedWorksheetAction();

    void SynchronizeEmbeddedWorksheetAction();

    alnevan.galnelio.common.Result ValidateTemplates(alnevan.galnelio.feature.embeddedworksheet.TemplateConfiguration templateConfiguration);

    alnevan.galnelio.common.Result ValidateTemplate(string appName, long partitionId,
        alnevan.galnelio.feature.embeddedworksheet.TemplateConfigurationItem templateConfigurationItem);
}
