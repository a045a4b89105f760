/*
 * Holds the qualified names of system entity definitions, each written as a module name, a dot and
 * a definition name. Alongside them is an enum of special behaviours for such definitions.
 */
namespace alnevan.galnelio.entity
{
    /// <summary>
    /// These are const strings, so any code that references them gets the text embedded when it
    /// compiles; a changed value reaches that code only after it is rebuilt.
    /// </summary>
    public static class EntityDefName
    {
        #region Constants...
        public const string AppPartition = "alnevan_Core.alnevan_AppPartition";
        public const string AutoNumberConfig = "alnevan_Core.alnevan_AutoNumberConfig";
        public const string WeatherConfig = "alnevan_Core.alnevan_WeatherConfig";
        public const string Base = "alnevan_Core.alnevan_Base"; 
        /// <summary>
        /// Company, Contact, Communications, Message and MessageParticipant sit in modules other
        /// than alnevan_Core, so a check for the alnevan_Core module prefix alone will not match
        /// them.
        /// </summary>
        public const string Company = "alnevan_CompanyManager.alnevan_Company";
        public const string Contact = "alnevan_PeopleManager.alnevan_Contact";
        public const string Communications = "alnevan_AEC_Communications.alnevan_Communications";
        /// <summary>
        /// This value and the ones for EntityDef and Report have no alnevan_ prefix after the dot,
        /// unlike most others, so match the strings exactly rather than building them from parts.
        /// </summary>
        public const string CurrencyConfiguration = "alnevan_Core.CurrencyConfiguration";
        public const string DataView = "alnevan_Core.alnevan_DataView"; 
        public const string DomainPartition = "alnevan_Core.alnevan_DomainPartition";
        public const string DomainSubPartition = "alnevan_Core.alnevan_DomainSubPartition";
        public const string EntityAttributeConfiguration = "alnevan_Core.alnevan_EntityAttributeConfig";
        public const string EntityConfiguration = "alnevan_Core.alnevan_EntityConfig";
        public const string EntityDef = "alnevan_Core.EntityDef";
        public const string List = "alnevan_Core.alnevan_List";
        public const string LookupList = "alnevan_Core.alnevan_LookupList";
        public const string LookupListValue = "alnevan_Core.alnevan_LookupListValue";
        public const string ListConfiguration = "alnevan_Core.alnevan_ListConfiguration";
        public const string Message = "alnevan_MessageManager.alnevan_Message";
        public const string MessageParticipant = "alnevan_MessageManager.alnevan_MessageParticipant";
        public const string PartitionContact = "alnevan_Core.alnevan_PartitionContact";
        public const string PdfMarkup = "alnevan_Core.alnevan_PdfMarkup";
        /// <summary>
        /// Task_Personal shares the alnevan_Task prefix, while Task_Workflow sits under
        /// alnevan_Workflow.
        /// </summary>
        public const string Report = "alnevan_Report.Report";
        public const string DataSource = "alnevan_Core.alnevan_DataSource";
        public const string Task = "alnevan_Task.alnevan_Task";
        public const string Task_Personal = "alnevan_Task.alnevan_TaskPersonal";
        public const string Task_Workflow = "alnevan_Workflow.alnevan_TaskWorkflow";   
        #endregion
    }

    /// <summary>
    /// Has a single member, SuppressPartitionLinks, with value zero, so a default-initialised
    /// variable of this type already holds it.
    /// </summary>
    public enum SystemEntityDefBehavior
    {
        SuppressPartitionLinks
    }
}
