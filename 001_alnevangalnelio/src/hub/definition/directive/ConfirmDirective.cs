/*
 * Stores the settings of a confirm directive: caption, detail text, continue event and continue
 * mode, each kept as a named entry in the directive's property collection. Each setter writes
 * through to the properties and returns the same instance so calls can be chained, and each getter
 * reads the stored entry back.
 */
using System.ComponentModel;
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class ConfirmDirective : Directive
    {
        public static class Names
        {
            /// <summary>
            /// Must equal the "Confirm" case in Directive.Create, so that a stored directive with
            /// this name is rebuilt as a ConfirmDirective; the other names are storage keys.
            /// </summary>
            public const string Confirm = "Confirm";
            public const string Caption = "Caption";
            public const string Detail = "Detail";
            public const string ContinueEvent = "ContinueEvent";
            public const string ContinueMode = "ContinueMode";
        }

        public ConfirmDirective()
            : base(Names.Confirm)
        {
        }

        public ConfirmDirective(PropertyCollection properties)
            : base(properties)
        {
        }

        [Bindable(true), LabelEditor]
        public string Caption()
        {
            return Properties.String(Names.Caption);
        }

        public ConfirmDirective Caption(string caption)
        {
            Properties.String(Names.Caption, caption);
            return this;
        }

        [Bindable(true), LabelEditor]
        public string Detail()
        {
            return Properties.String(Names.Detail);
        }

        public ConfirmDirective Detail(string detail)
        {
            Properties.String(Names.Detail, detail);
            return this;
        }

        [Bindable(true)]
        public string ContinueEvent()
        {
            return Properties.String(Names.ContinueEvent);
        }

        public ConfirmDirective ContinueEvent(string continueEvent)
        {
            Properties.String(Names.ContinueEvent, continueEvent);
            return this;
        }

        public ContinueMode ContinueMode()
        {
            // The enum is written with its full namespace because inside this class the simple
            // name ContinueMode refers to these methods. ContinueMode.Default is passed as the
            // fallback value.
            return Properties.EnumOrDefault(Names.ContinueMode, alnevan.galnelio.hub.directive.ContinueMode.Default);
        }

        public ConfirmDirective ContinueMode(string continueMode)
        {
            // Takes the mode as a string and hands it to Properties.Enum unchanged.
            Properties.Enum(Names.ContinueMode, continueMode);
            return this;
        }
    }
}
