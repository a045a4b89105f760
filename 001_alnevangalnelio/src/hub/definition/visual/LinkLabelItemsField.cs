/*
 * Describes a link label inside an items field, holding its own label, link item path and
 * navigation flag as property values. The label is passed through the tokenizer during culturize.
 * The IBuild hook has nothing to prepare, since no nested collections are kept.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class LinkLabelItemsField : ItemsField<LinkLabelItemsField>, IBuild
    {
        public LinkLabelItemsField() : base(Names.LinkLabel)
        {
        }

        public LinkLabelItemsField(PropertyCollection properties) : base(properties)
        {
        }

        public override string Type => Names.LinkLabel; 

        [Bindable(true)]
        [LabelEditor]
        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public LinkLabelItemsField Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string LinkItemPath()
        {
            return Properties.String(Names.LinkItemPath);
        }

        public LinkLabelItemsField LinkItemPath(string path)
        {
            Properties.String(Names.LinkItemPath, path);
            return this;
        }

        [Bindable(true)]
        public bool CanNavigate()
        {
            // Falls back to false when the flag was never stored.
            return Properties.BoolOrDefault(Names.CanNavigate, false).Value;
        }

        public LinkLabelItemsField CanNavigate(bool canNavigate)
        {
            Properties.Bool(Names.CanNavigate, canNavigate);
            return this;
        }

        protected override void culturize(Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);
            // The tokenized label is written back under the same Label key, so it replaces the
            // stored value.
            Label(tokenizer(Label()));
        }

        #region IBuild

        /// <summary>
        /// Empty, because there are no lazily created collections to set up before a build.
        /// </summary>
        void IBuild.Prepare()
        {
        }
        #endregion

        private static class Names
        {
            public const string LinkLabel = nameof(LinkLabel);
            public const string Label = nameof(Label);
            public const string Path = nameof(Path);
            public const string LinkItemPath = nameof(LinkItemPath);
            public const string CanNavigate = nameof(CanNavigate);
        }
    }
}
