/*
 * Log action named "LegacyView" that holds a view name, a parameter string, a three-state IsModal
 * value and a PreviewOnly flag. Each getter reads one key of the property collection, and each
 * setter writes that key and returns this object.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.logaction
{
    [Bindable(true)]
    public class LegacyView : LogAction<LegacyView>
    {
        [Bindable(true)]
        public string View()
        {
            return Properties.String(Names.View);
        }

        public LegacyView View(string view)
        {
            Properties.String(Names.View, view);
            return this;
        }

        [Bindable(true)]
        public string Parameters()
        {
            return Properties.String(Names.Parameters);
        }

        public LegacyView Parameters(string parameters)
        {
            Properties.String(Names.Parameters, parameters);
            return this;
        }

        [Bindable(true)]
        public bool? IsModal()
        {
            // Null is passed as the default, so a view with no stored value reports null. Callers
            // can therefore tell an unset modality apart from an explicit false.
            return Properties.BoolOrDefault(Names.IsModal, null);
        }

        public LegacyView IsModal(bool? isModal)
        {
            Properties.Bool(Names.IsModal, isModal);
            return this;
        }

        [Bindable(true)]
        public bool PreviewOnly()
        {
            // Falls back to false, so the flag reads false until it is stored.
            return Properties.BoolOrDefault(Names.PreviewOnly, false).Value;
        }

        public LegacyView PreviewOnly(bool previewOnly)
        {
            Properties.Bool(Names.PreviewOnly, previewOnly);
            return this;
        }

        private static class Names
        {
            public const string LegacyView = "LegacyView";
            public const string View = "View";
            public const string Parameters = "Parameters";
            public const string PreviewOnly = "PreviewOnly";
            public const string IsModal = "IsModal";
        }

        public LegacyView() : base("LegacyView")
        {
        }

        public LegacyView(PropertyCollection properties) : base(properties)
        {
        }
    }
}
