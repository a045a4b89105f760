/*
 * Reads and writes Scenario resources as XML. On top of what the base loader handles, it adds
 * Label, CompanyIdentifier and an optional nested BlockScript element. Element names come from
 * ScenarioXml, and one static BlockScriptLoader is shared by every instance.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.blockscript.loader;
using alnevan.galnelio.entityflow.loader;
using alnevan.galnelio.error;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.scenario.loader
{
    public class ScenarioLoader : AppResourceLoaderBase<Scenario>
    {
        public static class ScenarioXml
        {
            public const string Scenario = "Scenario";
            public const string Scenarios = "Scenarios";
            public const string BlockScript = "BlockScript";
            public const string Label = "Label";
            public const string CompanyIdentifier = "CompanyIdentifier";
        }

        static BlockScriptLoader _blockScriptLoader;

        /// <summary>
        /// The static constructor runs once before first use, so every ScenarioLoader reuses the
        /// same BlockScriptLoader.
        /// </summary>
        static ScenarioLoader()
        {
            _blockScriptLoader = new BlockScriptLoader();
        }

        public ScenarioLoader() : base(ScenarioXml.Scenario, ScenarioXml.Scenarios) { }

        protected override void createFromXml(XElement scenarioXml, Scenario scenario)
        {
            // Base fields are read first, and then the scenario-specific values are layered on
            // top.
            base.createFromXml(scenarioXml, scenario);
            scenario.Label = scenarioXml.GetString(ScenarioXml.Label);
            scenario.CompanyIdentifier = scenarioXml.GetString(ScenarioXml.CompanyIdentifier);

            // A missing BlockScript element leaves scenario.BlockScript unchanged, which is null
            // for a freshly built Scenario.
            var blockScriptXml = scenarioXml.Element(ScenarioXml.BlockScript);
            if (blockScriptXml != null)
            {
                scenario.BlockScript = _blockScriptLoader.CreateFromXml(blockScriptXml);
            }
        }

        protected override void createXml(Scenario scenario, XElement scenarioXml)
        {
            base.createXml(scenario, scenarioXml);
            scenarioXml.SetValue(ScenarioXml.Label, scenario.Label);
            scenarioXml.SetValue(ScenarioXml.CompanyIdentifier, scenario.CompanyIdentifier);

            // A null script writes no element, and reading that back leaves the script null, so
            // absence survives a round trip.
            if (scenario.BlockScript != null)
            {
                scenarioXml.Add(_blockScriptLoader.CreateXml(scenario.BlockScript));
            }
        }
    }
}
