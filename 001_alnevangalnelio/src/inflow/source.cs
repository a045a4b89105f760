/*
 * Named source holding a list of items. The copy constructor gives a new list with each item
 * copied, though the copied items still share their Entity objects.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.inflow
{
    public class Source
    {
        public string Name { get; set; }

        public List<SourceItem> Items { get; set; }

        public Source()
        {
            Items = new List<SourceItem>();
        }

        public Source(Source source) 
        {
            Name = source.Name;
            Items = new List<SourceItem>();
            if (source.Items != null)
            {
                foreach (var item in source.Items)
                {
                    var sItem = new SourceItem(item);
                    Items.Add(sItem);
                }
            }
        }
    }
}
