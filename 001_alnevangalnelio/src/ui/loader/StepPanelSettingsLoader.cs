/*
 * Maps a step panel's CancelAction and DoneAction to and from named child elements, delegating
 * each action's own content to ActionLoader.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui.action.loader;

namespace alnevan.galnelio.ui.loader
{
    public class StepPanelSettingsLoader : LoaderBase<StepPanelSettings>
    {
        public StepPanelSettingsLoader()
            : base(nameof(StepPanelSettings), nameof(StepPanelSettings))
        {
        }

        protected override void createFromXml(XElement stepPanelSettingsXml, StepPanelSettings stepPanelSettings)
        {
            var actionLoader = new ActionLoader();
            stepPanelSettings.CancelAction = actionLoader.CreateFromParentXml(stepPanelSettingsXml, nameof(StepPanelSettings.CancelAction));
            stepPanelSettings.DoneAction = actionLoader.CreateFromParentXml(stepPanelSettingsXml, nameof(StepPanelSettings.DoneAction));
        }

        protected override void createXml(StepPanelSettings stepPanelSettings, XElement stepPanelSettingsXml)
        {
            var actionLoader = new ActionLoader();

            // A null action writes no child element. Each action is checked on its own, so either
            // may be present without the other.
            if (stepPanelSettings.CancelAction != null)
            {
                actionLoader.CreateInParentXml(stepPanelSettingsXml, stepPanelSettings.CancelAction, nameof(StepPanelSettings.CancelAction));
            }

            if (stepPanelSettings.DoneAction != null)
            {
                actionLoader.CreateInParentXml(stepPanelSettingsXml, stepPanelSettings.DoneAction, nameof(StepPanelSettings.DoneAction));
            }
        }
    }
}
