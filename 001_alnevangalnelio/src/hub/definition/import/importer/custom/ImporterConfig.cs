/*
 * Custom importer configuration with one input and an ordered list of outputs. When the input is
 * set, its property collection is stored under "Input". Outputs go into a collection under
 * "Outputs" that is created on the first add. onPropertiesSet rebuilds both from stored data.
 */
using alnevan.galnelio.property;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.import.importer.custom
{
    public class ImporterConfig : Propertied
    {
        private ImporterConfigInput _input;
        private IList<ImporterConfigOutput> _outputs;
        public ImporterConfig(string name) : base(name)
        {
        }

        public ImporterConfig(PropertyCollection properties) : base(properties)
        {
        }

        [Bindable(true)]
        public ImporterConfigInput Input()
        {
            return _input;
        }

        public ImporterConfig Input(ImporterConfigInput input)
        {
            _input = input;
            // Passing null stores null under "Input" and clears the cached input.
            Properties.Properties("Input", input?.Properties);
            return this;
        }

        [Bindable(true)]
        public IList<ImporterConfigOutput> Outputs()
        {
            // With no outputs this returns a new empty list that is not stored, so items must be
            // added through Output to be kept.
            return _outputs ?? new List<ImporterConfigOutput>();
        }

        public ImporterConfig Output(ImporterConfigOutput output)
        {
            if(_outputs == null)
            {
                _outputs = new PropertiedCollection<ImporterConfigOutput>((Properties.New("Outputs")));
            }
            _outputs.Add(output);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var config = Properties.Properties("Input");
            if(config != null)
            {
                _input = new ImporterConfigInput(config);
            }
            var outputs = Properties.Properties("Outputs");
            if(outputs != null)
            {
                _outputs = new PropertiedCollection<ImporterConfigOutput>(outputs);
            }
        }
    }
}
