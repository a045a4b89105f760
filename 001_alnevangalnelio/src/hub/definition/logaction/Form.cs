/*
 * Log action named "Form" that refers to a form by name and says whether defaults are loaded. Both
 * values sit in the property collection, and each setter returns this object for chaining.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.logaction
{
    [Bindable(true)]
    public class Form : LogAction<Form>
    {
        [Bindable(true)]
        [FormEditor]
        public string FormName()
        {
            return Properties.String(Names.FormName);
        }

        public Form FormName(string formName)
        {
            Properties.String(Names.FormName, formName);
            return this;
        }

        [Bindable(true)]
        public bool LoadDefaults()
        {
            // True is passed as the default, so defaults load unless the flag is stored as false.
            return Properties.BoolOrDefault(Names.LoadDefaults, true).Value;
        }

        public Form LoadDefaults(bool loadDefaults)
        {
            Properties.Bool(Names.LoadDefaults, loadDefaults);
            return this;
        }

        private static class Names
        {
            public const string FormName = "FormName";
            public const string LoadDefaults = "LoadDefaults";
        }

        public Form() : base("Form")
        {
        }

        public Form(PropertyCollection properties) : base(properties)
        {
        }
    }
}
