/*
 * Extends the worksheet action with prompt information, which is stored under the Prompt key and
 * cached as a PromptInfo.
 */
using alnevan.galnelio.hub.command;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.embeddedworksheet
{
    public class EmbeddedWorksheetPromptAction : EmbeddedWorksheetAction
    {
        private PromptInfo _promptInfo;

        public EmbeddedWorksheetPromptAction(string name) : base(name) { }

        public EmbeddedWorksheetPromptAction(property.PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        public PromptInfo Prompt()
        {
            return _promptInfo;
        }

        public EmbeddedWorksheetPromptAction Prompt(PromptInfo promptInfo)
        {
            _promptInfo = promptInfo;
            Properties.Properties(nameof(Prompt), promptInfo?.Properties);
            return this;
        }

        protected override void onPropertiesSet()
        {
            // Calling the base first restores the inherited Permission before the prompt is
            // rebuilt. An absent Prompt key leaves the cached prompt unchanged.
            base.onPropertiesSet();

            property.PropertyCollection properties = Properties.Properties(nameof(Prompt));
            if (properties != null)
            {
                _promptInfo = new PromptInfo(properties);
            }
        }
    }
}
