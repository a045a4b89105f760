/*
 * Collects the names of standard actions as string constants and exposes them in one read-only
 * list for code that needs to enumerate or match them.
 */
using alnevan.galnelio.hub.definition.directive;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.definition
{
	public static class NamedActions
	{
		public const string Preview = "Preview";
		public const string Send = "Send";
		public const string Edit = "Edit";
		public const string Delete = "Delete";
		public const string Reports = "Reports";
		public const string Copy = "Copy";
		public const string Restore	= "Restore";
        public const string HardDelete = "HardDelete";

        /// <summary>
        /// Holds all eight names in declaration order. The property has a public setter, so other
        /// code can replace the whole list, and readers then see whatever list was assigned last.
        /// </summary>
        public static IReadOnlyList<string> Actions { get; set; } = new List<string>(){ Preview
                                                                                        , Send
                                                                                        , Edit
                                                                                        , Delete
                                                                                        , Reports
                                                                                        , Copy
                                                                                        , Restore
                                                                                        , HardDelete };
    }
}
