/*
 * String constants naming XML elements and attributes for portable views and their templates,
 * template parts, configurations, culture tokens, entity attribute tokens and token sets. Because
 * they are const, their values are copied into every assembly that uses them, so a change takes
 * effect only where callers are rebuilt. XML already written under an old name would no longer be
 * found under the new one.
 */
namespace alnevan.galnelio.portableview
{
  public class PortableViewXml
  {
    /// <summary>
    /// Singular and plural pairs such as PortableView and PortableViews give an item name and the
    /// name of the element wrapping a list of such items, the same kind of pair the loaders pass to
    /// their base constructors.
    /// </summary>
    public const string PortableViews = "PortableViews";
    public const string PortableView = "PortableView";
    public const string PortableViewTemplates = "PortableViewTemplates";
    public const string PortableViewTemplate = "PortableViewTemplate";
    public const string DeletedPortableViewTemplates = "DeletedPortableViewTemplates";

    /// <summary>
    /// Names for values kept on an item element, such as Key, Name, Label and AppName.
    /// </summary>
    public const string  Key                   = "Key";
    public const string  Name                  = "Name";
    public const string  Label                 = "Label";
    public const string  AppName               = "AppName";
    public const string  PortableViewName           = "PortableViewName";
    public const string  PortableViewLabel          = "PortableViewLabel";
    public const string  AppResourceName       = "AppResourceName";
    public const string  DefaultLogoOption     = "DefaultLogoOption";
    public const string  DefaultTemplate       = "DefaultTemplate";
    public const string  Disabled              = "Disabled";
    public const string  IsCustom              = "IsCustom";
    /// <summary>
    /// This is the only value here that differs from its constant's name: it carries a PortableView
    /// prefix and a dot.
    /// </summary>
    public const string  EntityDefs            = "PortableView.EntityDefs";
    public const string  DataSources           = "DataSources";
    public const string  DataSource            = "DataSource";

    /// <summary>
    /// Names for a template's type and for the element holding its file data.
    /// </summary>
    public const string  TemplateType          = "TemplateType";
    public const string  TemplateData          = "TemplateData";

    public const string  TemplateName          = "TemplateName";
    public const string  PortableViewEntitySettings = "PortableViewEntitySettings";
    public const string  ReportName            = "ReportName";
    public const string  ReportObjectName      = "ReportObjectName";

    /// <summary>
    /// Configuration names: the configuration, its items and their list wrappers, plus the
    /// partition ids and Selected flag that the items carry.
    /// </summary>
    public const string PortableViewTemplateConfiguration = "PortableViewTemplateConfiguration";
    public const string PortableViewTemplateConfigurations = "PortableViewTemplateConfigurations";
    public const string PortableViewTemplateConfigurationItem = "PortableViewTemplateConfigurationItem";
    public const string PortableViewTemplateConfigurationItems = "PortableViewTemplateConfigurationItems";
    public const string Items = "Items";
    public const string Template = "Template";
    public const string Templates = "Templates";
    public const string PartitionId = "PartitionId";
    public const string FromPartitionId = "FromPartitionId";
    public const string Selected = "Selected";

    public const string PortableViewConfiguration = "PortableViewConfiguration";
    public const string PortableViewConfigurations = "PortableViewConfigurations";
    public const string PortableViewConfigurationItem = "PortableViewConfigurationItem";
    public const string PortableViewConfigurationItems = "PortableViewConfigurationItems";
    public const string DefaultTemplateName = "DefaultTemplateName";
    public const string LogoOptionName = "LogoOptionName";

    public const string PortableViewInfo = "PortableViewInfo";
    public const string PortableViewInfos = "PortableViewInfos";

    public const string PortableViewCultureToken = "PortableViewCultureToken";
    public const string PortableViewCultureTokens = "PortableViewCultureTokens";
    public const string CultureToken = "CultureToken";

    public const string LocalizedValue = "LocalizedValue";
    public const string CultureCode = "CultureCode";

    public const string PortableViewEntityAttributeToken = "PortableViewEntityAttributeToken";
    public const string PortableViewEntityAttributeTokens = "PortableViewEntityAttributeTokens";
    public const string RelativeAttributeToken = "RelativeAttributeToken";
    public const string AbsoluteAttributeToken = "AbsoluteAttributeToken";
    public const string Description = "Description";
    public const string DataType       = "DataType";
    public const string DataTypeString = "DataTypeString";
    public const string EntityDefName  = "EntityDefName";
    public const string EntityDefLabel = "EntityDefLabel";
    public const string Level = "Level";
    public const string Path = "Path";

    /// <summary>
    /// CommonEntityAttributeTokens is a list element name distinct from
    /// PortableViewEntityAttributeTokens, so common and ordinary attribute tokens can sit side by
    /// side under one token set.
    /// </summary>
    public const string PortableViewTokenSet = "PortableViewTokenSet";
    public const string PortableViewTokenSets = "PortableViewTokenSets";
    public const string CommonEntityAttributeTokens = "CommonEntityAttributeTokens";
    /// <summary>
    /// Template part names: the part, its list wrapper, and the names for its data element and its
    /// part type.
    /// </summary>
    public const string PortableViewTemplatePart = "PortableViewTemplatePart";
    public const string PortableViewTemplateParts = "PortableViewTemplateParts";
    public const string PartData = "PartData";
    public const string PartType = "PartType";
  }
}
