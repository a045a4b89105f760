/*
 * Wraps the item list that GetItem and GetItems return; Items stays null until set.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.partition
{
    public class PartitionItemCollection
    {
        private List<PartitionItem> _items;

        public List<PartitionItem> Items
        {
            get { return _items; }
            set { _items = value; }
        }
    }
}
