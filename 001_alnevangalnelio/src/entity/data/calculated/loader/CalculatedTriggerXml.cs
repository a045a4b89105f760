/*
 * Fixed strings naming calculated-trigger XML elements and attributes, each equal to its
 * identifier; CalculatedTriggers and CalculatedTrigger differ only by the trailing s.
 */
namespace alnevan.galnelio.entity.data.calculated.loader
{
    public static class CalculatedTriggerXml
    {
        public const string CalculatedTriggers = "CalculatedTriggers";
        public const string CalculatedTrigger = "CalculatedTrigger";
        public const string LinkAttributeName = "LinkAttributeName";
        public const string TriggerAttributeName = "TriggerAttributeName";
        public const string TriggerEntityDefName = "TriggerEntityDefName";
        public const string TriggerType = "TriggerType";
    }
}
