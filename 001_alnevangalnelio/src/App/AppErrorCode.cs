namespace alnevan.galnelio.app;

/// <summary>
/// Codes start at 3000. Codes from 3100 up cover app XML validation, and 3123 and 3125 are not
/// assigned.
/// </summary>
public static class AppErrorCode
{
    /// <summary> 
    /// This error code indicates that a generic, un-categorized exception occurred. Please see the innerError message for
    /// the actual message; however, it is preferred to return a more specific error code rather than indicate this generic error code.
    /// </summary>
    public const int AppConfigGeneralError = 3050;

    /// <summary> 
    /// This error code indicates that a generic, un-categorized exception occurred. Please see the innerError message for
    /// the actual message; however, it is preferred to return a more specific error code rather than indicate this generic error code.
    /// </summary>
    public const int AppErrorGeneral = 3000;

    /// <summary>
    /// Codes 3009 to 3012 report app XML and publish errors.
    /// </summary>
    public const int XmlVersusSchemaError = 3009;

    public const int MarketplaceUploadedAppPublishError = 3010;

    public const int AppXmlGeneralError = 3011;

    public const int AppXmlInvalidName = 3012;

    /** ERROR MESSAGES SPECIFIC TO MARKETPLACE APP CATALOG ACTIONS */
    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorDuplicateActionNames = 3100;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorEmptyDictionaryValue = 3101;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorDuplicateDictionaryKey = 3102;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorKeyNotFoundInAllCultures = 3103;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorDuplicateDataSourceName = 3104;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorDuplicateEventName = 3105;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorProtectedResourceViolation = 3106;

    /// <summary>
    /// Kept so that 3107 and 3108 stay reserved.
    /// </summary>
    public const int AppXmlErrorUnused3107 = 3107;

    public const int AppXmlErrorUnused3108 = 3108;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorDuplicateLookupListName = 3109;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorDuplicateMenuName = 3110;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorDuplicateViewName = 3111;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorDuplicateWorkspaceName = 3112;

    /// <summary>
    /// the key was not bracketed with {} in the input xml or  a template app usage
    /// </summary>
    public const int AppXmlErrorKeyNotBracketedProperly = 3113;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorKeyDoesNotExist = 3114;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorOperationIsNotValid = 3115;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorInvalidTarget = 3116;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorInvalidTargetType = 3117;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorInvalidDefaultEntityActionsName = 3118;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorInvalidEntityAction = 3119;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorInvalidSourceAction = 3120;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorInvalidTargetActionName = 3121;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorDuplicateRoleNames = 3122;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorInvalidRole = 3124;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorDuplicateWorkflowFormNames = 3126;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorDuplicateWorkflowEntityDefNames = 3127;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorInvalidWorkFlowFormName = 3128;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorInvalidWorkFlowEntityDefName = 3129;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorInvalidEntityDefName = 3130;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorInvalidSourceAttribute = 3131;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorInvalidTargetAttribute = 3132;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorDuplicateEntityDefNames = 3133;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorNoAttributesForSource = 3134;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorNoAttributesForTarget = 3135;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int AppXmlErrorInvalidMenuAttribute = 3136;

    /// <summary>
    /// Please contact Alnevan Support.
    /// </summary>
    public const int UnnamedTask = 3137;
}
