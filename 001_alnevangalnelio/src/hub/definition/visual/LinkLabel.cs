/*
 * Defines a link label field that stores a link item path, a navigation flag and a target log name
 * in its property collection, and takes its label from an applied data tag. ApplyDataTag either
 * copies the tag's label or, when no tag object is given, falls back to a placeholder built from
 * the DataTag() string. culturize then passes the label through the tokenizer.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.ui;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class LinkLabel : Field<LinkLabel>, ILabeled, IPathed
    {
        public LinkLabel() : base(Names.LinkLabel)
        {
        }

        public LinkLabel(PropertyCollection properties) : base(properties)
        {
        }

        public override string Type => Names.LinkLabel;

        [Bindable(true)]
        [PathEditor]
        public string LinkItemPath()
        {
            return Properties.String(Names.LinkItemPath);
        }

        public LinkLabel LinkItemPath(string path)
        {
            Properties.String(Names.LinkItemPath, path);
            return this;
        }

        [Bindable(true)]
        public bool CanNavigate()
        {
            // Reads as false when unset.
            return Properties.BoolOrDefault(Names.CanNavigate, false).Value;
        }

        public LinkLabel CanNavigate(bool canNavigate)
        {
            Properties.Bool(Names.CanNavigate, canNavigate);
            return this;
        }

        [Bindable(true)]
        public string TargetLog()
        {
            return Properties.String(Names.TargetLog);
        }

        public LinkLabel TargetLog(string targetLog)
        {
            Properties.String(Names.TargetLog, targetLog);
            return this;
        }

        public override void ApplyDataTag(DataTag dataTag)
        {
            base.ApplyDataTag(dataTag);

            if (dataTag != null)
            {
                // A supplied tag always overwrites the label, even one that was already set.
                this.Label(dataTag.Label);
            }
            else
            {
                // Only fills an empty label. For example, with DataTag() returning "Status" the
                // label becomes "{Status}", while an existing label is kept.
                if (string.IsNullOrEmpty(this.Label()) && !string.IsNullOrEmpty(DataTag()))
                {
                    this.Label("{" + DataTag() + "}");
                }
            }
        }

        protected override void culturize(Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);
            // Runs after the base culturize and replaces the label with the tokenizer's result.
            this.Label(tokenizer(this.Label()));
        }

        #region IDatatized

        /// <summary>
        /// Empty body, so datatizing leaves the link label unchanged.
        /// </summary>
        public void Datatize(EntityDef entityDef, EntityDefAttribute entityDefAttribute, EntityDef entityDefAttributeEntityDef)
        {
        }
        #endregion IDatatized

        private static class Names
        {
            public const string LinkLabel = nameof(LinkLabel);
            public const string Label = nameof(Label);
            public const string Path = nameof(Path);
            public const string LinkItemPath = nameof(LinkItemPath);
            public const string CanNavigate = nameof(CanNavigate);
            public const string TargetLog = nameof(TargetLog);
        }
    }
}
