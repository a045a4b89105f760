/*
 * Stores the settings of a compare action for an items view in a property collection: an enabled
 * flag, a path and a label, each kept under a fixed key from Names. The parameterless getters read
 * those keys and the one-argument overloads write them and return the same instance, so settings
 * can be chained. Both constructors pass straight to the Propertied base, either naming a new
 * collection "Compare" or wrapping one that already exists.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class ItemsCompare : Propertied
    {
        protected ConditionCollection _enabledWhen;
        protected ConditionCollection _visibleWhen;

        [Bindable(true)]
        public bool Enabled()
        {
            // Falls back to false when the Enabled key has never been written, so a newly built
            // compare action starts disabled.
            return Properties.BoolOrDefault(Names.Enabled, false).Value;
        }

        public ItemsCompare Enabled(bool enabled)
        {
            Properties.Bool(Names.Enabled, enabled);

            return this;
        }

        [Bindable(true)]
        [resourcebuilder.attribute.PathEditor]
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public ItemsCompare Path(string path)
        {
            Properties.String(Names.Path, path);

            return this;
        }

        [Bindable(true)]
        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public ItemsCompare Label(string label)
        {
            Properties.String(Names.Label, label);
            
            return this;
        }

        /// <summary>
        /// Starts an empty definition under the collection name "Compare"; the other constructor
        /// wraps a collection that already holds values.
        /// </summary>
        public ItemsCompare()
            : base(Names.ItemsCompare)
        { 
        }

        public ItemsCompare(PropertyCollection properties)
            : base(properties)
        { 
        }

        static class Names
        {
            public const string ItemsCompare = "Compare";
            public const string Path = "Path";
            public const string Label = "Label";
            public const string Enabled = "Enabled";
        }
    }
}
