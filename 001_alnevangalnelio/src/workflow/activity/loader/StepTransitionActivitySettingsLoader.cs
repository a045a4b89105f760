/*
 * Maps StepTransitionActivitySettings to and from a StepTransitionSettings element. It covers
 * class and method names, a source and a target, a transition type enum, an exit flag, a
 * participant-mode override and an optional When condition list. Both enum values are stored as
 * text and read back with their Default members passed as the fallback. ConditionalLoader is
 * created per call for the When list.
 */
using System.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.workflow.activity.loader
{
    public class StepTransitionActivitySettingsLoader : LoaderBase<StepTransitionActivitySettings>
    {
        public StepTransitionActivitySettingsLoader() : 
                base("StepTransitionSettings", "StepTransitionSettings")
        {
        }

        protected override void createFromXml(XElement stepTransitionActivitySettingsXml, StepTransitionActivitySettings stepTransitionActivitySettings)
        {

            stepTransitionActivitySettings.ClassName = stepTransitionActivitySettingsXml.GetString("ClassName");
            stepTransitionActivitySettings.MethodName = stepTransitionActivitySettingsXml.GetString("MethodName");
            stepTransitionActivitySettings.Source = stepTransitionActivitySettingsXml.GetString("Source");
            stepTransitionActivitySettings.Target = stepTransitionActivitySettingsXml.GetString("Target");
            // The type is read as a raw string and handed to EnumHelper.Parse, with
            // StepTransitionActivityType.Default as the fallback. createXml writes it back with
            // ToString, so the stored text is the enum member name.
            string? stepTransitionActivityTypeXml = stepTransitionActivitySettingsXml.GetString("StepTransitionActivityType");
            stepTransitionActivitySettings.StepTransitionActivityType = EnumHelper<StepTransitionActivityType>.Parse(stepTransitionActivityTypeXml, StepTransitionActivityType.Default);
            stepTransitionActivitySettings.ExitCurrentStep = stepTransitionActivitySettingsXml.GetBool("ExitCurrentStep", true);
            // OverrideParticipantMode is read with GetEnum directly, while the transition type
            // goes through GetString and EnumHelper. Both paths end in an enum with a Default
            // fallback.
            stepTransitionActivitySettings.OverrideParticipantMode = stepTransitionActivitySettingsXml.GetEnum<BooleanType>("OverrideParticipantMode", BooleanType.Default);

            var conditionalLoader = new ConditionalLoader();
            XElement? whenElement = stepTransitionActivitySettingsXml.Element("When");
            if (whenElement != null)
            {
                // Conditions for this activity are stored in When, not in Conditions as in the
                // script and method loaders, and the second argument is false.
                stepTransitionActivitySettings.When = conditionalLoader.CreateListFromXml(whenElement, false);
            }
        }

        protected override void createXml(StepTransitionActivitySettings stepTransitionActivitySettings, XElement stepTransitionActivitySettingsXml)
        {
            stepTransitionActivitySettingsXml.SetValue("ClassName", stepTransitionActivitySettings.ClassName);
            stepTransitionActivitySettingsXml.SetValue("MethodName", stepTransitionActivitySettings.MethodName);
            stepTransitionActivitySettingsXml.SetValue("Source", stepTransitionActivitySettings.Source);
            stepTransitionActivitySettingsXml.SetValue("Target", stepTransitionActivitySettings.Target);
            stepTransitionActivitySettingsXml.SetValue("StepTransitionActivityType", stepTransitionActivitySettings.StepTransitionActivityType.ToString());
            stepTransitionActivitySettingsXml.SetValue("ExitCurrentStep", stepTransitionActivitySettings.ExitCurrentStep, true);
            // OverrideParticipantMode is written with BooleanType.Default as the third argument,
            // mirroring the fallback used when reading it.
            stepTransitionActivitySettingsXml.SetValue("OverrideParticipantMode", stepTransitionActivitySettings.OverrideParticipantMode, BooleanType.Default);
            if (stepTransitionActivitySettings.When != null && stepTransitionActivitySettings.When.Any())
            {
                var conditionalLoader = new ConditionalLoader();
                XElement whenElement = conditionalLoader.CreateXmlFromList(stepTransitionActivitySettings.When, "When");
                stepTransitionActivitySettingsXml.Add(whenElement);
            }
        }
    }
}
