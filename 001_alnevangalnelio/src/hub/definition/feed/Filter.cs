/*
 * A named, labelled filter whose By value is a path chosen against an entity feed's EntityDef. All
 * three values are plain strings in the property collection, and Culturize passes the label
 * through a tokenizer in the same way FeedDef does.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.feed
{
    public class Filter : Propertied
    {
        #region Methods

        /// <summary>
        /// The PathEditor attribute ties editing of this value to the EntityDef member of
        /// EntityFeedDef; the string itself is stored exactly as given.
        /// </summary>
        [Bindable(true)]
        [PathEditor("EntityDef", typeof(EntityFeedDef))]
        public string By()
        {
            return Properties.String(Names.By);
        }

        public Filter By(string by)
        {
            Properties.String(Names.By, by);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public Filter Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        [Bindable(true)]
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public Filter Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }
        #endregion

        #region Construction
        public Filter()
            : base(Names.Filter)
        { }

        public Filter(PropertyCollection properties)
            : base(properties)
        { }
        #endregion

        public Filter Culturize(Func<string, string> tokenizer)
        {
            culturize(tokenizer);
            return this;
        }

        protected virtual void culturize(Func<string, string> tokenizer)
        {
            Label(tokenizer(Label()));
        }

        private static class Names
        {
            public const string By = nameof(By);
            public const string Label = nameof(Label);
            public const string Name = nameof(Name);
            /// <summary>
            /// Root node name used when a filter is created with the parameterless constructor.
            /// </summary>
            public const string Filter = nameof(Filter);
        }
    }
}
