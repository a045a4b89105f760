/*
 * Describes one field grouping for items views, holding a header label and a name under fixed keys
 * with chainable setters. Its internal culturize method rewrites the header label through a
 * tokenizer function.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class ItemsFieldGrouping : Propertied
    {
        [Bindable(true)]
        [LabelEditor]
        public string HeaderLabel()
        {
            return Properties.String(Names.HeaderLabel);
        }

        public ItemsFieldGrouping HeaderLabel(string headerLabel)
        {
            Properties.String(Names.HeaderLabel, headerLabel);

            return this;
        }

        [Bindable(true)]
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public ItemsFieldGrouping Name(string name)
        {
            Properties.String(Names.Name, name);

            return this;
        }

        /// <summary>
        /// The parameterless constructor names the collection "ItemsFieldGrouping".
        /// </summary>
        public ItemsFieldGrouping()
            : base("ItemsFieldGrouping")
        { }

        public ItemsFieldGrouping(PropertyCollection properties)
            : base(properties)
        { }


        /// <summary>
        /// Replaces the header label with whatever the tokenizer returns for the current label.
        /// </summary>
        internal void culturize(Func<string, string> tokenizer)
        {
            HeaderLabel(tokenizer(HeaderLabel()));
        }

        protected static class Names
        {
            public const string HeaderLabel = "HeaderLabel";
            public const string Name = "Name";
        }
    }
}
