/*
 * Holds the automation job entity definition name as a string constant.
 */
namespace alnevan.galnelio.automation
{
    public class AutomationJobEntityDef
    {
        public const string AutomationJob = "alnevan_Automation.alnevan_AutomationJob";
    }
}
