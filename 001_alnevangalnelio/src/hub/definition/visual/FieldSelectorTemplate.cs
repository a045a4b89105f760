/*
 * One selector template: a collection of visuals, each built from its stored properties by
 * VisualFactory.Create, plus a Default flag and a Value string kept in the template's own
 * properties.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class FieldSelectorTemplate : PropertiedCollection<Visual>
    {
        public FieldSelectorTemplate() :
            base(Names.Template, VisualFactory.Create)
        {
        }

        public FieldSelectorTemplate(PropertyCollection properties) :
            base(properties, VisualFactory.Create)
        {
        }

        #region Names
        private static class Names
        {
            public const string Template = "Template";
            public const string Default = "Default";
            public const string Value = "Value";
        }
        #endregion

        [Bindable(true)]
        public bool Default()
        {
            // Passes false as the fallback, so a template reads as non-default unless set.
            return Properties.BoolOrDefault(Names.Default, false).Value;
        }

        public FieldSelectorTemplate Default(bool @default)
        {
            Properties.Bool(Names.Default, @default);

            return this;
        }

        [Bindable(true)]
        public string Value()
        {
            return Properties.String(Names.Value);
        }

        public FieldSelectorTemplate Value(string value)
        {
            Properties.String(Names.Value, value);

            return this;
        }

        /// <summary>
        /// Passes the tokenizer to every contained visual in collection order.
        /// </summary>
        public void Culturize(Func<string, string> tokenizer)
        {
            foreach (var v in this)
            {
                v.Culturize(tokenizer);
            }
        }
    }
}
