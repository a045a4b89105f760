/*
 * Names for select action entries; Action and When also exist in ControlXml.
 */
namespace alnevan.galnelio.ui.action.loader 
{
    public static class SelectActionXml
    {
        public const string Action = @"Action";
        public const string SelectAction = @"SelectAction";
        public const string When = @"When";
    }
}
