/*
 * Holds an app tour topic: a label plus an ordered list of sections. The Loader attribute ties it
 * to TopicLoader. The copy constructor deep-copies each section.
 */
using System.Collections.Generic;

using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.apptour
{
    [Loader(typeof(loader.TopicLoader))]
    public class Topic : AppResourceBase
    {
        private string label;
        private List<Section> sections;

        public Topic() : base()
        {
            // Starting with an empty list lets loaders append sections without a null check.
            this.Sections = new List<Section>();
        }

        public Topic(Topic topic) : base(topic)
        {
            this.Name = topic.Name;
            this.Label = topic.Label;
            // This constructor does not chain to the parameterless one, so copying a topic with no
            // sections leaves Sections null, not empty.
            if (topic.Sections != null && topic.Sections.Count > 0)
            {
                this.Sections = new List<Section>();
                foreach (Section section in topic.Sections)
                {
                    // Each section is copied through its own copy constructor, so the two topics
                    // do not share Section objects.
                    this.Sections.Add(new Section(section));
                }
            }
        }

        public string Label
        {
            get { return this.label; }
            set { this.label = value; }
        }
        public List<Section> Sections
        {
            get { return this.sections; }
            set { this.sections = value; }
        }
    }
}
