/*
 * Pairs a partition's menu with its key; GetPartitionInfo gets one from PartitionInfoLoader.
 */
using alnevan.galnelio.ui;

namespace alnevan.galnelio.partition
{
    public class PartitionInfo
    {
        private Menu _menu;
        private PartitionKey _key;

        public Menu Menu
        {
            get { return _menu; }
            set { _menu = value; }
        }

        public PartitionKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

    }
}
