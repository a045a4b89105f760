/*
 * Holds form name strings, each built with nameof so its value is exactly the constant's own
 * identifier; for example CopyTo holds the text CopyTo.
 */
namespace alnevan.galnelio.hub.definition.form;

public static class Forms
{
    /// <summary>
    /// Renaming any constant here also changes its string value, so stored or compared text that
    /// used the old name stops matching. Form and LogEvent carry the same text as the constants of
    /// the same name in LogActions.
    /// </summary>
    public const string Form = nameof(Form);

    public const string App = nameof(App);

    public const string AddQRCode = nameof(AddQRCode);

    public const string BidLeveling = nameof(BidLeveling);

    public const string BidAggregates = nameof(BidAggregates);

    public const string PartitionAction = nameof(PartitionAction);

    public const string ProjectAction = nameof(ProjectAction);

    public const string CashflowManageLog = nameof(CashflowManageLog);

    public const string CopyTo = nameof(CopyTo);

    public const string CapitalPlanManageLog = nameof(CapitalPlanManageLog);

    public const string EarnedValueManageLog = nameof(EarnedValueManageLog);

    public const string PortfolioManage = nameof(PortfolioManage);

    public const string FolderAction = nameof(FolderAction);

    /// <summary>
    /// FileManagerAction is a prefix of FileManagerActionMove and FileManagerExtract, and
    /// DesignManagerAction is a prefix of both batch names, so any prefix comparison on the shorter
    /// name would also match the longer ones.
    /// </summary>
    public const string FileManagerAction = nameof(FileManagerAction);

    public const string FileManagerExtract = nameof(FileManagerExtract);

    public const string FileUpload = nameof(FileUpload);

    public const string DriveUpload = nameof(DriveUpload);

    public const string DesignManagerActionUploadBatch = nameof(DesignManagerActionUploadBatch);

    public const string DesignManagerActionProcessBatch = nameof(DesignManagerActionProcessBatch);

    public const string FolderCreate = nameof(FolderCreate);

    public const string DesignManagerAction = nameof(DesignManagerAction);

    public const string DesignReviewAction = nameof(DesignReviewAction);

    public const string ContactsFromGroupAction = nameof(ContactsFromGroupAction);

    public const string DeleteWithPaths = nameof(DeleteWithPaths);

    public const string MultiEdit = nameof(MultiEdit);

    /// <summary>
    /// Process and Import are single common words, so a contains test on either would also hit
    /// longer names elsewhere, such as ImportSourceTable in Visuals.
    /// </summary>
    public const string Process = nameof(Process);

    public const string ProjectCreationWizard = nameof(ProjectCreationWizard);

    public const string GanttChart = nameof(GanttChart);

    public const string LogEvent = nameof(LogEvent);

    public const string MediaAdd = nameof(MediaAdd);

    public const string Import = nameof(Import);

    public const string ReportSubscriptions = nameof(ReportSubscriptions);

    public const string SubmittalRegistry = nameof(SubmittalRegistry);

    public const string AppListMoveAction = nameof(AppListMoveAction);

    public const string FileManagerActionMove = nameof(FileManagerActionMove);

    public const string AssignDomainEntities = nameof(AssignDomainEntities);
}
