/*
 * Root of all feed definitions, keeping a label and a name in the property collection and offering
 * two hooks. culturize rewrites the label through a tokenizer supplied by the caller, and prepare
 * is reached through IBuild.Prepare, letting subclasses set up child collections before building.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.feed
{
    public abstract class FeedDef : Propertied, IBuild
    {
        #region Methods

        [Bindable(true)]
        [LabelEditor]
        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public FeedDef Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        [Bindable(true)]
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public FeedDef Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }
        #endregion

        #region Construction
        protected FeedDef(string name)
            : base(name)
        { }

        protected FeedDef(PropertyCollection properties)
            : base(properties)
        { }
        #endregion

        public FeedDef Culturize(Func<string, string> tokenizer)
        {
            culturize(tokenizer);
            return this;
        }

        /// <summary>
        /// The base version only translates the label; subclasses that add more text can override
        /// it and call the base so the label is still passed through the tokenizer.
        /// </summary>
        protected virtual void culturize(Func<string, string> tokenizer)
        {
            Label(tokenizer(Label()));
        }

        #region IBuild
        /// <summary>
        /// The explicit implementation routes the build step to the virtual prepare, where
        /// AggregateDef and GroupDef create their empty child collections.
        /// </summary>
        void IBuild.Prepare()
        {
            prepare();
        }
        #endregion

        protected virtual void prepare()
        { }

        private static class Names
        {
            public const string Label = nameof(Label);
            public const string Name = nameof(Name);
        }
    }
}
