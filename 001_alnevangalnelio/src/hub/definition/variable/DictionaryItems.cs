using alnevan.galnelio.hub.definition.variable;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using System.Collections.Generic;
using System.ComponentModel;
using System;

namespace alnevan.galnelio.hub.definition.variable
{
    /// <summary>
    /// Represents a single dictionary element.
    /// </summary>
    /// <ingroup>Framework</ingroup>
    [Bindable(true)]
    public class DictionaryItems : DictionaryEntry, IList<DictionaryEntry>
    {
        /// <summary>
        /// Built from Properties in onPropertiesSet, so every list member below assumes that hook
        /// has already run; before it, they throw a NullReferenceException.
        /// </summary>
        private DictionaryEntryCollection _items;

        /// <summary>
        /// The given Path gets evaluated and a list of nodeIds is resolved as a result of the path evaluation. The resulting nodeIds are puplated as an array entrie which are then evaluated.
        /// </summary>
        /// <Example> 
        /// Given a Node:
        /// ```
        /// {
        ///     "Variables": {
        ///         "Project": {
        ///             "Customer": "SPEED",
        ///             "Entity": {
        ///                 "EntityDef": "Projects"
        ///             }
        ///         }
        ///     }
        /// }
        /// ```
        /// then a Dictionary Item defined as follows:
        /// ```
        /// <DictItems Path='Variables/Project'>
        ///     <DictionaryEntry key='GR' value='CF' />
        /// </DictItems>
        /// ```
        /// will evaluate the 'Path' and resolve it to the value of the key 'Project' in the context of the node, this is then evaluated and the string 'SPEED' is resolved and results in:
        /// ```
        /// {
        ///     "Artificial_" + guid: [
        ///         {
        ///             "GT": "SPEED",
        ///             "GR": "CF"
        ///         }
        ///     ]
        /// }
        /// ```
        /// </Example>
        [Bindable(true)]
        public string Path() => Properties.String(Names.Path);

        /// <summary>
        /// Overrides the path that is evaluated to resolve the dictionary entries.
        /// </summary>
        /// <param name="path">The new path</param>
        /// <returns>this</returns>
        public DictionaryItems Path(string path)
        {
            // Stored in the shared property bag, so the value survives a round trip through
            // serialization instead of living in a field.
            Properties.String(Names.Path, path);
            return this;
        }

        /// <summary>
        /// Path to the VariableSet that contains the Data Element(s) used to build this One Item Entity.
        /// </summary>
        [Bindable(true)]
        public string Entities() => Properties.String(Names.Entities);

        /// <summary>
        /// Override of the default path to the VariableSet that contains the Data Element(s) used to build this One Item Entity.
        /// </summary>
        /// <param name="entities">The new context</param>
        /// <returns>this</returns>
        public DictionaryItems Entities(string entities)
        {
            Properties.String(Names.Entities, entities);
            return this;
        }

        /// <summary>
        /// These constants are the stored property keys; renaming one changes the key and stops
        /// existing definitions from reading back.
        /// </summary>
        public static class Names
        {
            public const string Items = "Items";
            public const string Path = "Path";
            public const string Entities = "Entities";
        }

        /// <summary>
        /// Creates an instance of the DictionaryItems.
        /// </summary>
        public DictionaryItems()
            : base("Items")
        {
        }

        /// <summary>
        /// Creates an instance of the DictionaryItems.
        /// </summary>
        /// <param name="properties">The properties that this object should contain.</param>
        public DictionaryItems(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Runs whenever a new property bag is attached, so the entry collection is rebuilt over it
        /// and the two never point at different bags.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // The entries are kept in this object's own Properties rather than in a child bag, so
            // entries and the Path and Entities settings share one collection.
            _items = new DictionaryEntryCollection(Properties);
        }

        //IList implementation

        public int Count
        {
            get
            {
                return _items.Count();
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public DictionaryEntry this[int index]
        {
            // The indexer and RemoveAt go through the IList view because the collection's own
            // members may differ; an index outside 0..Count-1 throws as for any IList.
            get { return (_items as IList<DictionaryEntry>)[index]; }
            set { (_items as IList<DictionaryEntry>)[index] = value; }
        }

        public int IndexOf(DictionaryEntry item)
        {
            return _items.IndexOf(item);
        }

        public void Insert(int index, DictionaryEntry item)
        {
            _items.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            (_items as IList<DictionaryEntry>).RemoveAt(index);
        }

        /// <summary>
        /// Adds directly to the backing properties, so the new entry is kept when the definition is
        /// saved.
        /// </summary>
        public void Add(DictionaryEntry item)
        {
            _items.Add(item);
        }

        public void Clear()
        {
            _items.Clear();
        }

        public bool Contains(DictionaryEntry item)
        {
            return _items.Contains(item);
        }

        public void CopyTo(DictionaryEntry[] array, int arrayIndex)
        {
            (_items as IList<DictionaryEntry>).CopyTo(array, arrayIndex);
        }

        public bool Remove(DictionaryEntry item)
        {
            return _items.Remove(item);
        }

        public IEnumerator<DictionaryEntry> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}
