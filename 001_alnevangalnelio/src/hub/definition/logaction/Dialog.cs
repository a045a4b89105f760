/*
 * Log action named "Dialog" that carries a caption label and a details label in its property
 * collection. Setters return this object so calls can be chained, and Culturize extends the base
 * step so that both labels also pass through the tokenizer.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.logaction
{
    [Bindable(true)]
    public class Dialog : LogAction<Dialog>
    {
        [Bindable(true)]
        [LabelEditor]
        public string CaptionLabel()
        {
            return Properties.String(Names.CaptionLabel);
        }

        public Dialog CaptionLabel(string label)
        {
            Properties.String(Names.CaptionLabel, label);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string DetailsLabel()
        {
            return Properties.String(Names.DetailsLabel);
        }

        public Dialog DetailsLabel(string label)
        {
            Properties.String(Names.DetailsLabel, label);
            return this;
        }

        /// <summary>
        /// Runs the base step first, which rewrites Label, then replaces each of the two labels
        /// with the tokenizer's result for its current value. For example, with a tokenizer that
        /// wraps text in braces, a caption of "Save" becomes "{Save}".
        /// </summary>
        public override void Culturize(Func<string, string> tokenizer)
        {
            base.Culturize(tokenizer);
            Properties.String(Names.CaptionLabel, tokenizer(CaptionLabel()));
            Properties.String(Names.DetailsLabel, tokenizer(DetailsLabel()));
        }

        private static class Names
        {
            public const string Dialog = "Dialog";
            public const string CaptionLabel = "CaptionLabel";
            public const string DetailsLabel = "DetailsLabel";
        }

        public Dialog() : base("Dialog")
        {
        }

        public Dialog(PropertyCollection properties) : base(properties)
        {
        }
    }
}
