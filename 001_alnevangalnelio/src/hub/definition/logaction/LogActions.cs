/*
 * Holds log action name strings generated by nameof, so each value equals its identifier and
 * renaming one changes the text.
 */
namespace alnevan.galnelio.hub.definition.logaction;

public static class LogActions
{
    /// <summary>
    /// Form and LogEvent carry the same text as the matching constants in Forms.
    /// </summary>
    public const string Form = nameof(Form);

    public const string Dialog = nameof(Dialog);

    public const string LegacyView = nameof(LegacyView);

    public const string FileLock = nameof(FileLock);

    public const string FileDownload = nameof(FileDownload);

    public const string FileMarkup = nameof(FileMarkup);

    public const string FileSend = nameof(FileSend);

    public const string FileCompare = nameof(FileCompare);

    public const string FileView = nameof(FileView);

    public const string FileOpen = nameof(FileOpen);

    public const string LogActionGroup = nameof(LogActionGroup);

    public const string ReferencesDownload = nameof(ReferencesDownload);

    public const string LogEvent = nameof(LogEvent);

    public const string Export = nameof(Export);

    /// <summary>
    /// GenerateQrCode and PrintQRCodeToPDF spell QR in different case, so a case-sensitive match
    /// needs each exact spelling.
    /// </summary>
    public const string GenerateQrCode = nameof(GenerateQrCode);

    public const string PrintQRCodeToPDF = nameof(PrintQRCodeToPDF);

    public const string CreateTemplate = nameof(CreateTemplate);

    /// <summary>
    /// The four EmbeddedWorksheet names begin with the full text of Visuals.EmbeddedWorksheet, so a
    /// prefix test on that value matches them too.
    /// </summary>
    public const string EmbeddedWorksheetChangeTemplate = nameof(EmbeddedWorksheetChangeTemplate);

    public const string EmbeddedWorksheetResetTemplate = nameof(EmbeddedWorksheetResetTemplate);

    public const string EmbeddedWorksheetDownload = nameof(EmbeddedWorksheetDownload);

    public const string EmbeddedWorksheetSync = nameof(EmbeddedWorksheetSync);
}
