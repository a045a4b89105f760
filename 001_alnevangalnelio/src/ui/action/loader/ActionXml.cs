/*
 * Names for action definitions: the action and its completion action, pre-actions, events,
 * reference, host script, scope, target, operation, parameters, command actions, host hooks,
 * confirmation, completion notification and label. Every text equals its member name.
 */
namespace alnevan.galnelio.ui.action.loader
{
	public static class ActionXml
	{

        public const string Action = @"Action";
        public const string ActionCompleteAction = @"ActionCompleteAction";
        public const string Actions = @"Actions";
        public const string PreActions = @"PreActions";
        public const string Events = @"Events";

        public const string Ref = @"Ref";
        public const string HostScript = @"HostScript";

        public const string Name = @"Name";

		public const string Scope = "Scope";
		public const string ScopeTarget = "ScopeTarget";

        /// <summary>
        /// TargetType and TargetResolutionType share their text with enum names in
        /// alnevan.galnelio.ui.action, but inside ActionXml the simple names mean these strings,
        /// not the enums.
        /// </summary>
        public const string TargetType = @"TargetType";
        public const string TargetResolutionType = @"TargetResolutionType";
		public const string Target = @"Target";
		public const string TargetWhere = @"TargetWhere";
		public const string Operation = @"Operation";

        public const string Parameters = @"Parameters";
		public const string CommandActions	= @"CommandActions";
        public const string HostHooks = @"HostHooks";

        public const string Confirmation = @"Confirmation";

        public const string CompleteNotification = @"CompleteNotification";

		public const string Label = @"Label";
	}
}
