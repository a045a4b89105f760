/*
 * Every constant in the outer class except Vim is built with nameof, so its value is its own
 * identifier, for example TextBox holds TextBox, and renaming one changes the stored text.
 */
namespace alnevan.galnelio.hub.definition.visual;

public static class Visuals
{
    public const string Address = nameof(Address);

    /// <summary>
    /// Label ends AppListLabel, CompanyLabel, ContactLabel and LinkLabel, so only an exact
    /// comparison separates those from Label itself.
    /// </summary>
    public const string AppListLabel = nameof(AppListLabel);

    public const string Aggregate = nameof(Aggregate);

    public const string AutoNumber = nameof(AutoNumber);

    public const string AutoCompleteLookup = nameof(AutoCompleteLookup);

    public const string Average = nameof(Average);

    public const string CheckBox = nameof(CheckBox);

    public const string ComboBox = nameof(ComboBox);

    public const string Comments = nameof(Comments);

    public const string CompanySelect = nameof(CompanySelect);

    public const string CommunityStatus = nameof(CommunityStatus);

    public const string ConditionEditor = nameof(ConditionEditor);

    public const string ConsolidatedCostUnit = nameof(ConsolidatedCostUnit);

    public const string CostItemStatusSelect = nameof(CostItemStatusSelect);

    public const string CostTax = nameof(CostTax);

    public const string CostConfiguration = nameof(CostConfiguration);

    /// <summary>
    /// CostUnit ends both ConsolidatedCostUnit and CompositeCostUnit, so a suffix or contains test
    /// on CostUnit would match all three.
    /// </summary>
    public const string CostUnit = nameof(CostUnit);

    public const string CompositeCostUnit = nameof(CompositeCostUnit);

    public const string CompanyLabel = nameof(CompanyLabel);

    public const string ContactLabel = nameof(ContactLabel);

    public const string ContactSelect = nameof(ContactSelect);

    public const string Count = nameof(Count);

    public const string Country = nameof(Country);

    public const string CountyRegion = nameof(CountyRegion);

    public const string Currency = nameof(Currency);

    public const string CurrencySelector = nameof(CurrencySelector);

    public const string Data = nameof(Data);

    /// <summary>
    /// Date, DateTime, Time and Integer have the same text as AttributeType member names, so that
    /// enum's ToString result equals these strings; Date is also a prefix of DateTime.
    /// </summary>
    public const string Date = nameof(Date);

    public const string DateTime = nameof(DateTime);

    /// <summary>
    /// Documents differs from IncludeOptionNames.Documents only by case, and it ends
    /// TransferDocuments and TaggedDocuments.
    /// </summary>
    public const string Documents = nameof(Documents);

    public const string DocumentReferences = nameof(DocumentReferences);

    /// <summary>
    /// FieldSelector, CurrencySelector and EmbeddedWorksheetSelector end with Selector, not Select,
    /// so a Select suffix test skips them.
    /// </summary>
    public const string FieldSelector = nameof(FieldSelector);

    /// <summary>
    /// File is a prefix of FileIcon, FileThumbnail, FileVersions and FileViewer, so prefix matching
    /// on it cannot tell these visuals apart.
    /// </summary>
    public const string File = nameof(File);

    public const string FileIcon = nameof(FileIcon);

    public const string FileThumbnail = nameof(FileThumbnail);

    public const string FileVersions = nameof(FileVersions);

    public const string FolderSelect = nameof(FolderSelect);

    public const string FormLink = nameof(FormLink);

    public const string Time = nameof(Time);

    public const string Image = nameof(Image);

    public const string Integer = nameof(Integer);

    public const string Intake = nameof(Intake);

    public const string Item = nameof(Item);

    /// <summary>
    /// Item prefixes Items, which in turn prefixes ItemsIterateRegion; Actions.Item and
    /// Actions.Items hold the same text as these two.
    /// </summary>
    public const string Items = nameof(Items);

    public const string ItemsIterateRegion = nameof(ItemsIterateRegion);

    /// <summary>
    /// Same text as HubXML.Label.
    /// </summary>
    public const string Label = nameof(Label);

    public const string LaunchLink = nameof(LaunchLink);

    public const string LinkLabel = nameof(LinkLabel);

    public const string LinkPrompt = nameof(LinkPrompt);

    public const string LinkBox = nameof(LinkBox);

    public const string Log = nameof(Log);

    public const string Lookup = nameof(Lookup);

    public const string Max = nameof(Max);

    public const string Media = nameof(Media);

    public const string ExternalLinks = nameof(ExternalLinks);

    public const string QRCode = nameof(QRCode);

    public const string MessageParticipant = nameof(MessageParticipant);

    public const string Min = nameof(Min);

    public const string MultiSelect = nameof(MultiSelect);

    public const string Number = nameof(Number);

    public const string OfficeSelect = nameof(OfficeSelect);

    public const string Panel = nameof(Panel);

    public const string Pins = nameof(Pins);

    public const string ProjectSelect = nameof(ProjectSelect);

    public const string QuestionnaireAnswer = nameof(QuestionnaireAnswer);

    public const string References = nameof(References);

    public const string Region = nameof(Region);

    public const string ReportViewer = nameof(ReportViewer);

    public const string Section = nameof(Section);

    /// <summary>
    /// Thirteen other constants in the outer class end with Select, such as CompanySelect and
    /// TreeSelect, so a suffix test cannot single out plain Select.
    /// </summary>
    public const string Select = nameof(Select);

    public const string ShareFilter = nameof(ShareFilter);

    public const string StateProvince = nameof(StateProvince);

    public const string Sum = nameof(Sum);

    public const string Table = nameof(Table);

    public const string Tabs = nameof(Tabs);

    /// <summary>
    /// Tab is a prefix of both Tabs and Table, so prefix matching on Tab catches three different
    /// visuals.
    /// </summary>
    public const string Tab = nameof(Tab);

    public const string TagBox = nameof(TagBox);

    public const string TextBlock = nameof(TextBlock);

    public const string TextBox = nameof(TextBox);

    public const string ViewDef = nameof(ViewDef);

    public const string WorkBreakdownItemSelect = nameof(WorkBreakdownItemSelect);

    public const string CalculationTemplateSelect = nameof(CalculationTemplateSelect);

    public const string PartitionMapTask = nameof(PartitionMapTask);

    public const string CostValueText = nameof(CostValueText);

    public const string CostSummary = nameof(CostSummary);

    public const string Header = nameof(Header);

    public const string Footer = nameof(Footer);

    /// <summary>
    /// RadioButton is a prefix of RadioButtons, so only whole-string comparison keeps them apart.
    /// </summary>
    public const string RadioButton = nameof(RadioButton);

    public const string RadioButtons = nameof(RadioButtons);

    public const string Recurrence = nameof(Recurrence);

    public const string Stamp = nameof(Stamp);

    public const string WeatherConditions = nameof(WeatherConditions);

    public const string TransferDocuments = nameof(TransferDocuments);

    public const string TreeSelect = nameof(TreeSelect);

    public const string AttributeTable = nameof(AttributeTable);

    public const string ImportSourceTable = nameof(ImportSourceTable);

    /// <summary>
    /// PinApproval and TaskApproval share the Approval suffix; Pins begins with Pin but is a
    /// separate constant.
    /// </summary>
    public const string PinApproval = nameof(PinApproval);

    public const string TaskApproval = nameof(TaskApproval);

    public const string BudgetSummary = nameof(BudgetSummary);

    public const string RichText = nameof(RichText);

    public const string QuickViewer = nameof(QuickViewer);

    public const string FileViewer = nameof(FileViewer);

    public const string DeletedItem = nameof(DeletedItem);

    public const string QuestionnaireSelect = nameof(QuestionnaireSelect);

    public const string LocalButton = nameof(LocalButton);

    public const string CostItemIndexSelect = nameof(CostItemIndexSelect);

    public const string CostWorkBreakdownItemAnalysis = nameof(CostWorkBreakdownItemAnalysis);

    public const string ItemCostConfiguration = nameof(ItemCostConfiguration);

    /// <summary>
    /// EmbeddedWorksheet prefixes EmbeddedWorksheetSelector here and four LogActions names, so a
    /// prefix test on it matches all six.
    /// </summary>
    public const string EmbeddedWorksheet = nameof(EmbeddedWorksheet);

    public const string EmbeddedWorksheetSelector = nameof(EmbeddedWorksheetSelector);

    /// <summary>
    /// DynamicAttributes and DynamicFileAttributes share both the Dynamic prefix and the Attributes
    /// suffix, so begins-with and ends-with tests together still match both.
    /// </summary>
    public const string DynamicAttributes = nameof(DynamicAttributes);

    public const string DynamicFileAttributes = nameof(DynamicFileAttributes);

    public const string Tags = nameof(Tags);

    public const string TaggedDocuments = nameof(TaggedDocuments);

    /// <summary>
    /// Vim is the only outer constant written as a literal; its value is upper-case VIM, not the
    /// identifier, so renaming it leaves the text unchanged.
    /// </summary>
    public const string Vim = "VIM";

    public const string CostCodeIndexConfiguration = nameof(CostCodeIndexConfiguration);

    public const string CostCodeIndexSelect = nameof(CostCodeIndexSelect);

    /// <summary>
    /// The nested system class uses literals of the form system_ plus the constant's identifier,
    /// for example CompanyShares holds system_CompanyShares; renaming a constant does not update
    /// its text.
    /// </summary>
    public static class system
    {
        public const string CompanyShares = "system_CompanyShares";

        public const string CompanyDefaultGroups = "system_CompanyDefaultGroups";

        public const string ContactGroups = "system_ContactGroups";

        public const string LicenseStatus = "system_LicenseStatus";

        public const string PackageSelect = "system_PackageSelect";

        /// <summary>
        /// RecertificationUserApprove, RecertificationAdminApprove and RecertificationSettings all
        /// begin with system_Recertification.
        /// </summary>
        public const string RecertificationUserApprove = "system_RecertificationUserApprove";

        public const string RecertificationAdminApprove = "system_RecertificationAdminApprove";

        public const string RecertificationSettings = "system_RecertificationSettings";

        public const string ConfigureDynamicLookupList = "system_ConfigureDynamicLookupList";
    }
}
