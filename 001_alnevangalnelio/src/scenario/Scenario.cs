/*
 * An app resource that holds a block script, a label and a company identifier, with a copy
 * constructor for making a separate copy. Its three properties are plain wrappers over backing
 * fields with no checks, so null is accepted for each.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.blockscript;
using alnevan.galnelio.error;

namespace alnevan.galnelio.scenario
{
    public class Scenario : AppResourceBase
    {
        private BlockScript _blockScript;
        public BlockScript BlockScript 
        { 
            get
            {
                return _blockScript;
            }
            set
            {
                _blockScript = value;
            }
        }

        private string _label;
        public string Label 
        { 
            get 
            {
                return _label;
            }
            set 
            { 
                _label = value;
            }
        }

        private string _companyIdentifier;
        public string CompanyIdentifier
        {
            get
            {
                return _companyIdentifier;
            }
            set
            {
                _companyIdentifier = value;
            }
        }

        /// <summary>
        /// The parameterless form leaves all three fields null; ScenarioLoader fills them from XML
        /// afterwards.
        /// </summary>
        public Scenario() { }

        /// <summary>
        /// Copy constructor: the block script is deep-copied so edits to the copy do not reach the
        /// source; the label and CompanyIdentifier are copied as well.
        /// </summary>
        public Scenario(Scenario scenario) : base(scenario)
        {
            // The source must not be null, because its members are read directly. A null script
            // stays null on the copy.
            if (scenario.BlockScript != null)
            {
                this.BlockScript = new BlockScript(scenario.BlockScript);
            }
            this.Label = scenario.Label;
            this.CompanyIdentifier = scenario.CompanyIdentifier;
        }
    }
}
