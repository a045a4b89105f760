/*
 * Defines a button visual, marked Bindable(false), whose only own setting is its text, stored in
 * the property collection. ApplyDataTag fills the text from a tag's label, or with a "{tag}"
 * placeholder when there is no tag object and the text is empty. culturize tokenizes the text.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.ui;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(false)]
    public class LocalButton : Visual<LocalButton>
    {
        public LocalButton() : base(Names.LocalButton)
        {
        }

        public LocalButton(PropertyCollection properties) : base(properties)
        {
        }

        public override string Type => Names.LocalButton;

        public string Text()
        {
            return Properties.String(Names.Text);
        }

        public LocalButton Text(string text)
        {
            Properties.String(Names.Text, text);
            return this;
        }

        public override void ApplyDataTag(DataTag dataTag)
        {
            base.ApplyDataTag(dataTag);

            if (dataTag != null)
            {
                // The text, not a label, receives the tag's label, overwriting any existing text.
                Text(dataTag.Label);
            }
            else
            {
                if (string.IsNullOrEmpty(Text()) && !string.IsNullOrEmpty(DataTag()))
                {
                    // For example, DataTag() "Save" with empty text gives "{Save}"; non-empty text
                    // is kept.
                    Text("{" + DataTag() + "}");
                }
            }
        }

        protected override void culturize(Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);
            // The tokenized text replaces the stored text.
            Text(tokenizer(Text()));
        }

        private static class Names
        {
            public const string LocalButton = nameof(LocalButton);
            public const string Text = nameof(Text);
        }
    }
}
