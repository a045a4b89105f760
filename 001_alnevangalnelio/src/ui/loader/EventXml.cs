/*
 * Names for event definitions: the event and its list, name, reference, source and target actions,
 * completion action, parent scope, a where condition and execution mode. ActionExecutionMode's
 * text equals the enum type name in alnevan.galnelio.ui.action.
 */
namespace alnevan.galnelio.ui.loader
{
	public static class EventXml
	{
		public const string Event = @"Event";
		public const string Events = @"Events";
		public const string Name = @"Name";
		public const string Ref = @"Ref";
		public const string SourceAction  = @"SourceAction";
		public const string TargetActions = @"TargetActions";
        public const string EventCompleteAction = @"EventCompleteAction";
        public const string ParentScope = @"ParentScope";
        public const string ParentTarget = @"ParentTaget";
        public const string Where = @"Where";
        public const string ActionExecutionMode = @"ActionExecutionMode";
    }
}
