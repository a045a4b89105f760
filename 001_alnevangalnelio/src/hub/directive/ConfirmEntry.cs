/*
 * Holds the text and continuation settings of a confirm directive entry: a caption, a detail text,
 * a continue event name and a continue mode, each under a named property. It derives from Entry
 * directly, so unlike the EntryOf-based entries it has no chaining setters for entity id or child
 * entries.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    public class ConfirmEntry : Entry
    {
        public static class Names
        {
            public const string Confirm = "Confirm";
            public const string Caption = "Caption";
            public const string Detail = "Detail";
            public const string ContinueEvent = "ContinueEvent";
            public const string ContinueMode = "ContinueMode";
        }

        public string Caption()
        {
            return Properties.String(Names.Caption);
        }

        public ConfirmEntry Caption(string caption)
        {
            Properties.String(Names.Caption, caption);
            return this;
        }

        public string Detail()
        {
            return Properties.String(Names.Detail);
        }

        public ConfirmEntry Detail(string detail)
        {
            Properties.String(Names.Detail, detail);
            return this;
        }

        public string ContinueEvent()
        {
            return Properties.String(Names.ContinueEvent);
        }

        public ConfirmEntry ContinueEvent(string continueEvent)
        {
            Properties.String(Names.ContinueEvent, continueEvent);
            return this;
        }

        /// <summary>
        /// When the property is missing, ContinueMode.Default is returned; the namespace qualifier
        /// selects the enum type rather than this method of the same name.
        /// </summary>
        public ContinueMode ContinueMode()
        {
            return Properties.EnumOrDefault<ContinueMode>(Names.ContinueMode, hub.directive.ContinueMode.Default);
        }

        public ConfirmEntry ContinueMode(string continueMode)
        {
            Properties.Enum<string>(Names.ContinueMode, continueMode);
            return this;
        }

        /// <summary>
        /// Names the property collection "Confirm", the key EntryCollection maps back to
        /// ConfirmEntry.
        /// </summary>
        public ConfirmEntry() : base(Names.Confirm)
        {

        }

        public ConfirmEntry(PropertyCollection properties) : base(properties)
        {

        }
    }
}
