/*
 * Typed view over a property collection for a view step. Each getter reads the Step, Action or
 * ViewName string, and each setter writes it and returns this entry for chaining. New entries
 * register the type name "View", and the other constructor wraps an existing collection.
 */
using System;
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.hub.definition.variable;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public class ViewEntry : Entry
    {
        public string Step() { return this.Properties.String(Names.Step); }
        public ViewEntry Step(string step) { Properties.String(Names.Step, step); return this; }

        public string Action() { return this.Properties.String(Names.Action); }
        public ViewEntry Action(string action) { Properties.String(Names.Action, action); return this; }

        public string ViewName() { return this.Properties.String(Names.ViewName); }
        public ViewEntry ViewName(string viewName) { Properties.String(Names.ViewName, viewName); return this; }

        public const string TypeName = "View";
        public ViewEntry() : base(TypeName) { }
        public ViewEntry(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Public so other code can address the same keys. View reuses TypeName, so the type name
        /// and that key always agree.
        /// </summary>
        public static class Names
        {
            public const string View = TypeName;
            public const string ViewName = "ViewName";
            public const string Action = "Action";
            public const string Step = "Step";
        }
    }
}
