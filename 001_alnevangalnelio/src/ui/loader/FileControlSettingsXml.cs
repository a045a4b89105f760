/*
 * Holds the XML names for file control settings as string constants. FileSettings names the
 * element passed to FileControlSettingsLoader's constructor. The other constants spell the same
 * names that the loader writes as literals, so renaming one here does not change what the loader
 * reads or writes.
 */
namespace alnevan.galnelio.ui.loader;

public class FileControlSettingsXml
{
    public const string FileSettings            = "FileSettings";
    public const string ShowHistory             = "ShowHistory";
    public const string CanDeleteCurrent        = "CanDeleteCurrent";
    public const string CanAddFiles             = "CanAddFiles";
    public const string CanSelectEntities       = "CanSelectEntities";
    public const string ShowFileNameInVersion   = "ShowFileNameInVersion";
    public const string CanSaveFiles            = "CanSaveFiles";
    public const string ShowContributor         = "ShowContributor";
    public const string ShowUploaded            = "ShowUploaded";
    public const string ShowMarkup              = "ShowMarkup";
    public const string CanDelete               = "CanDelete";
    public const string CanMarkup               = "CanMarkup";
    public const string CanOpenFiles            = "CanOpenFiles";
    public const string ShowAlnevanDocuments      = "ShowAlnevanDocuments";
    public const string CanMarkupExtract        = "CanMarkupExtract";
    public const string MarkupExtractLabel      = "MarkupExtractLabel";
}
