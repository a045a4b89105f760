/*
 * Converts Topic objects to and from XML. After the base fields, the name and label are plain
 * values. The sections go inside a "Sections" element, with each "Section" child handled by a
 * SectionLoader.
 */
using System.Xml.Linq;

using alnevan.galnelio.utility;
using alnevan.galnelio.loader;
using alnevan.galnelio.appresource;

namespace alnevan.galnelio.apptour.loader
{
    public class TopicLoader : AppResourceLoaderBase<Topic>
    {
        public TopicLoader() : base("Topic", "Topics")
        {}

        protected override void createFromXml(XElement topicXml, Topic topic)
        {
            base.createFromXml(topicXml, topic);
            topic.Name = topicXml.GetString("Name");
            topic.Label = topicXml.GetString("Label");

            // Sections are appended to topic.Sections, which must not be null. Topic's
            // parameterless constructor sets it to an empty list.
            XElement sectionsXml = topicXml.Element("Sections");
            if (sectionsXml != null)
            {
                SectionLoader loader = new SectionLoader();
                foreach (XElement sectionXml in sectionsXml.Elements("Section"))
                {
                    topic.Sections.Add(loader.CreateFromXml(sectionXml));
                }
            }
        }

        protected override void createXml(Topic topic, XElement topicXml )    
        {
            base.createXml(topic, topicXml);
            topicXml.SetValue("Name", topic.Name );
            topicXml.SetValue("Label", topic.Label);

            // A null or empty section list writes no "Sections" element. On reading, the loop is
            // then skipped and the topic keeps the list it already had.
            if ( topic.Sections != null && topic.Sections.Count > 0 )
            {
                XElement topicsXml = new XElement("Sections");
                // A new SectionLoader is created for each call; the loop reuses it for every
                // section.
                SectionLoader loader = new SectionLoader();
                foreach (Section section in topic.Sections)
                {
                    topicsXml.Add(loader.CreateXml(section));
                }
                topicXml.Add(topicsXml);
            }
        }
    }
}
