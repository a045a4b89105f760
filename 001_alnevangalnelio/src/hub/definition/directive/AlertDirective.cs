/*
 * Stores an alert directive's caption and detail text as strings in its property collection.
 * Setters return the directive for chaining, and the parameterless constructor names a new
 * directive "Alert".
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class AlertDirective : Directive
    {
        [Bindable(true)]
        [LabelEditor]
        public string Caption()
        {
            return Properties.String(Names.Caption);
        }

        public AlertDirective Caption(string caption)
        {
            Properties.String(Names.Caption, caption);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string Detail()
        {
            return Properties.String(Names.Detail);
        }

        public AlertDirective Detail(string detail)
        {
            Properties.String(Names.Detail, detail);
            return this;
        }

        public AlertDirective()
            : base(Names.Alert)
        {
        }

        public AlertDirective(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Names is public, so code outside the class can use the same key strings when reading or
        /// writing these settings directly.
        /// </summary>
        public static class Names
        {
            public const string Alert = "Alert";
            public const string Caption = "Caption";
            public const string Detail = "Detail";
        }
    }
}
