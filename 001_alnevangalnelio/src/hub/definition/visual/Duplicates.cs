/*
 * Holds duplicate-handling settings: whether duplicates are allowed, plus a caption and details
 * text that culturize replaces with the tokenizer's output.
 */
using System;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
    [System.ComponentModel.Bindable(true)]
    public class Duplicates : Propertied
    {
        public static class Names
        {
            public const string Duplicates = "Duplicates";
        }
        
        public Duplicates() : base(Names.Duplicates)
        {
        }

        public Duplicates(PropertyCollection properties) : base(properties)
        {
        }

        [System.ComponentModel.Bindable(true)]
        public bool Allow()
        {
            // Defaults to true, so only an explicit false disallows; a new Duplicates reports
            // Allow() as true.
            return this.Properties.BoolOrDefault("Allow", true).GetValueOrDefault();
        }

        public Duplicates Allow(bool allow)
        {
            this.Properties.Bool("Allow", allow);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        [LabelEditor]
        public string Caption()
        {
            return this.Properties.String("Caption");
        }

        public Duplicates Caption(string caption)
        {
            this.Properties.String("Caption", caption);
            return this;
        }
        
        [System.ComponentModel.Bindable(true)]
        [LabelEditor]
        public string Details()
        {
            return this.Properties.String("Details");
        }

        public Duplicates Details(string details)
        {
            this.Properties.String("Details", details);
            return this;
        }
        
        /// <summary>
        /// Rewrites Caption first, then Details, replacing each stored text with what the tokenizer
        /// returns for it.
        /// </summary>
        protected void culturize(Func<string, string> tokenizer)
        {
            this.Caption(tokenizer(this.Caption()));
            this.Details(tokenizer(this.Details()));
        }

    }
}
