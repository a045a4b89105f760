/*
 * Defines a link field that opens a prompt, storing a prompt label plus nested Prompt and Info
 * property sets. The nested sets are mirrored by cached Prompt and PromptInfo objects: setters
 * write both the field and the stored properties, and onPropertiesSet recreates the objects from
 * stored properties. ApplyDataTag sets the field's label from a tag or from a "{tag}" placeholder.
 * culturize tokenizes both the label and the prompt label.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.command;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.ui;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class LinkPrompt : Field<LinkPrompt>, ILabeled, IPathed
    {
        /// <summary>
        /// The two cached wrappers are null unless set through their setters or rebuilt from stored
        /// properties.
        /// </summary>
        private Prompt _prompt;
        private PromptInfo _info;

        public LinkPrompt() : base(Names.LinkPrompt)
        {
        }

        public LinkPrompt(PropertyCollection properties) : base(properties)
        {
        }

        public override string Type => Names.LinkPrompt;

        [Bindable(true)]
        [LabelEditor]
        public string PromptLabel()
        {
            return Properties.String(Names.PromptLabel);
        }

        public LinkPrompt PromptLabel(string promptLabel)
        {
            Properties.String(Names.PromptLabel, promptLabel);
            return this;
        }

        [Bindable(true)]
        public Prompt Prompt()
        {
            return _prompt;
        }

        public LinkPrompt Prompt(Prompt prompt)
        {
            _prompt = prompt;
            // Stores the prompt's own nested properties so that onPropertiesSet can restore it.
            Properties.Properties(Names.Prompt, prompt?.Properties);
            return this;
        }

        [Bindable(true)]
        public PromptInfo Info()
        {
            return _info;
        }

        public LinkPrompt Info(PromptInfo info)
        {
            Properties.Properties(Names.Info, info?.Properties);
            _info = info;
            return this;
        }

        public override void ApplyDataTag(DataTag dataTag)
        {
            base.ApplyDataTag(dataTag);

            if (dataTag != null)
            {
                // The tag's label wins over any label already present.
                this.Label(dataTag.Label);
            }
            else
            {
                // Uses a placeholder only when no label exists; for example, DataTag() "Owner"
                // gives "{Owner}".
                if (string.IsNullOrEmpty(this.Label()) && !string.IsNullOrEmpty(DataTag()))
                {
                    this.Label("{" + DataTag() + "}");
                }
            }
        }

        protected override void culturize(Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);
            this.Label(tokenizer(this.Label()));
            // The prompt label is tokenized separately from the field label, and each result
            // replaces its own stored value.
            PromptLabel(tokenizer(PromptLabel()));
        }

        #region IDatatized

        /// <summary>
        /// Empty body, so datatizing changes nothing on this field.
        /// </summary>
        public void Datatize(EntityDef entityDef, EntityDefAttribute entityDefAttribute, EntityDef entityDefAttributeEntityDef)
        {
        }
        #endregion IDatatized

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Absent entries leave the cached objects as they were.
            var prompt = Properties.Properties(Names.Prompt);
            if (prompt != null)
            {
                _prompt = new Prompt(prompt);
            }

            var info = Properties.Properties(Names.Info);
            if (info != null)
            {
                _info = new PromptInfo(info);
            }
        }
        private static class Names
        {
            public const string LinkPrompt = nameof(LinkPrompt);
            public const string Label = nameof(Label);
            public const string Path = nameof(Path);
            public const string Prompt = nameof(Prompt);
            public const string Info = nameof(Info);
            public const string PromptLabel = nameof(PromptLabel);
        }
    }
}
