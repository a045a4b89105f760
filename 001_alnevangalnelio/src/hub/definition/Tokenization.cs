/*
 * Holds two nullable flags, UseRootData and UseParentData, read and written by key on a property
 * collection rooted at "Tokenization"; each setter returns the instance for chaining.
 */
using alnevan.galnelio.property;

#nullable enable

namespace alnevan.galnelio.hub.definition
{
    [System.ComponentModel.Bindable(true)]
    public class Tokenization : Propertied
    {
        /// <summary>
        /// Nullable, so an unset value can be told apart from an explicit false; UseParentData
        /// works the same way.
        /// </summary>
        [System.ComponentModel.Bindable(true)]
        public bool? UseRootData() => Properties.BoolOrDefault(Names.UseRootData);
        public Tokenization UseRootData(bool? useRootData)
        {
            Properties.Bool(Names.UseRootData, useRootData);
            return this;
        }
        
        [System.ComponentModel.Bindable(true)]
        public bool? UseParentData() => Properties.BoolOrDefault(Names.UseParentData);
        public Tokenization UseParentData(bool? useParentData)
        {
            Properties.Bool(Names.UseParentData, useParentData);
            return this;
        }
        
        public Tokenization() : base("Tokenization")
        {
        }

        public Tokenization(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Adds nothing to the base behaviour, since this type has no nested collections to
        /// rebuild.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
        }
        
        private static class Names
        {
            public const string Tokenization = "Tokenization";
            public const string UseRootData = "UseRootData";
            public const string UseParentData = "UseParentData";
        }
    }
}
