/*
 * Describes a delete cascade: a label, a flag for showing items, and an ordered list of
 * DeleteCascadeInfo entries. The label and flag live directly in the property collection. The list
 * lives in a nested "DeleteCascadeInfos" collection, which is created on the first add and rebuilt
 * by onPropertiesSet from loaded properties.
 */
namespace alnevan.galnelio.hub.delete;

using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using System;

    public class DeleteCascade : Propertied
    {
        public String Label()
        {
            return Properties.String(Names.Label);
        }

        public DeleteCascade Label(String label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public Boolean ShowItems()
        {
            // ShowItems defaults to true when nothing is stored; the trailing ?? true also turns a
            // null result from BoolOrDefault into true.
            return Properties.BoolOrDefault(Names.ShowItems, true) ?? true;
        }

        public DeleteCascade ShowItems(Boolean showItems)
        {
            Properties.Bool(Names.ShowItems, showItems);
            return this;
        }
        
        private DeleteCascadeInfoCollection _deleteCascades = null;

        public DeleteCascade()
            : base(Names.DeleteCascade)
        {}

        public DeleteCascade(PropertyCollection properties)
            : base(properties)
        {}
        
        public DeleteCascade DeleteCascadeInfo(DeleteCascadeInfo field)
        {
            // Makes sure the backing collection and its nested properties exist before the first
            // entry is added.
            createDeleteCascadeInfo();
            this._deleteCascades.Add(field);
            return this;
        }

        private void createDeleteCascadeInfo()
        {
            if (this._deleteCascades == null)
            {
                this._deleteCascades = new DeleteCascadeInfoCollection(base.Properties.New(Names.DeleteCascadeInfos));
            }
        }

        public DeleteCascade RemoveDeleteCascadeInfo(DeleteCascadeInfo field)
        {
            this._deleteCascades.Remove(field);
            return this;
        }

        public IOrdered<DeleteCascadeInfo> DeleteCascadeInfos()
        {
            // Returns a shared empty ordered set when no entry has been added or loaded, so
            // callers need no null check.
            return this._deleteCascades ?? OrderedHelper<DeleteCascadeInfo>.Empty;
        }
        
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection deleteCascadeInfosProps = base.Properties.Properties(Names.DeleteCascadeInfos);

            if (deleteCascadeInfosProps != null)
            {
                // Rebuilding from the loaded "DeleteCascadeInfos" properties keeps the cached list
                // in step with the stored data.
                this._deleteCascades = new DeleteCascadeInfoCollection(deleteCascadeInfosProps);
            }
        }

        private class Names
        {
            public const string DeleteCascade = "DeleteCascade";
            public const string Label = "Label";
            public const string ShowItems = "ShowItems";
            public const string DeleteCascadeInfos = "DeleteCascadeInfos";
        }
    }
