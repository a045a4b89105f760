/*
 * An action naming a target form and whether to load defaults, both kept in properties. New
 * instances are named Form, the key the action collection maps to this type.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.form.action
{
    [System.ComponentModel.Bindable(true)]
    public class FormAction : Action
    {
        [System.ComponentModel.Bindable(true)]
        [FormEditor]
        public string FormName()
        {
            return Properties.String(Names.FormName);
        }

        public FormAction FormName(string formName)
        {
            Properties.String(Names.FormName, formName);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public bool LoadDefaults()
        {
            // A missing entry reads as true, so defaults are loaded unless explicitly turned off.
            return Properties.BoolOrDefault(Names.LoadDefaults, true).Value;
        }

        public FormAction LoadDefaults(bool loadDefaults)
        {
            Properties.Bool(Names.LoadDefaults, loadDefaults);
            return this;
        }

        public FormAction()
            : base(Names.Form)
        {
        }

        public FormAction(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Public, so code outside this assembly can refer to these keys.
        /// </summary>
        public static class Names
        {
            public const string Form = "Form";
            public const string FormName = "FormName";
            public const string LoadDefaults = "LoadDefaults";
        }
    }
}
