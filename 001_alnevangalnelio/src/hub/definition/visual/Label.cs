/*
 * Defines a text label visual with Text, a Foreground colour string, FullWidth and UseDataTagLabel
 * flags, and a nested Font. Plain values live directly in Properties. The Font wrapper is held in
 * a field and is created on first read, by the setter, or by onPropertiesSet from stored data.
 * Applying a data tag can overwrite Text, and culturize passes Text through the supplied
 * tokenizer.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.ui;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class Label : Visual<Label>
    {
        /// <summary>
        /// Null until Font() is first read, Font(font) is called, or stored font properties are
        /// loaded.
        /// </summary>
        private Font _font;

        public override string Type => Names.Label;

        [Bindable(true)]
        [LabelEditor]
        public string Text()
        {
            return Properties.String(Names.Text);
        }

        public Label Text(string text)
        {
            Properties.String(Names.Text, text);
            return this;
        }

        [Bindable(true)]
        public bool FullWidth()
        {
            return Properties.BoolOrDefault(Names.FullWidth, false).Value;
        }

        public Label FullWidth(bool fullWidth)
        {
            Properties.Bool(Names.FullWidth, fullWidth);
            return this;
        }

        [Bindable(true)]
        public bool UseDataTagLabel()
        {
            // Unset reads as false, so data tags leave the text alone by default.
            return Properties.BoolOrDefault(Names.UseDataTagLabel, false).Value;
        }

        public Label UseDataTagLabel(bool useDataTagLabel)
        {
            Properties.Bool(Names.UseDataTagLabel, useDataTagLabel);
            return this;
        }

        [Bindable(true)]
        [ColorEditor]
        public string Foreground()
        {
            return Properties.String(Names.Foreground);
        }

        public Label Foreground(string foreground)
        {
            Properties.String(Names.Foreground, foreground);
            return this;
        }

        [Bindable(true)]
        public Font Font()
        {
            // Reading the font creates an empty Font under the Font key if none exists, so a plain
            // read adds that entry to Properties.
            if (_font == null)
            {
                _font = new Font(Properties.New(Names.Font));
            }
            return _font;
        }

        /// <summary>
        /// Keeps the field and its property collection in step; null stores a null collection, and
        /// the next Font() read then creates a new empty one.
        /// </summary>
        public Label Font(Font font)
        {
            _font = font;
            Properties.Properties(Names.Font, _font?.Properties);
            return this;
        }

        /// <summary>
        /// Base handling runs first; the text is replaced with dataTag.Label only when a tag is
        /// given and UseDataTagLabel is true, whatever Text held before.
        /// </summary>
        public override void ApplyDataTag(DataTag dataTag)
        {
            base.ApplyDataTag(dataTag);
            if (dataTag != null && UseDataTagLabel()) 
            {
                Text(dataTag.Label);
            }
        }

        private static class Names
        {
            public const string Label = "Label";
            public const string Text = "Text";
            public const string FullWidth = "FullWidth";
            public const string UseDataTagLabel = "UseDataTagLabel";
            public const string Font = "Font";
            public const string Foreground = "Foreground";
        }

        public Label() : base(Names.Label)
        {


        }

        public Label(PropertyCollection properties) : base(properties)
        {

        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection fontProperties = Properties.Properties(Names.Font);
            if (fontProperties != null)
            {
                _font = new Font(fontProperties);
            }

        }

        /// <summary>
        /// Runs the base culturize, then stores the tokenizer's result for the current Text back
        /// into Text.
        /// </summary>
        protected override void culturize(Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);
            Text(tokenizer(Text()));
        }
    }
}
