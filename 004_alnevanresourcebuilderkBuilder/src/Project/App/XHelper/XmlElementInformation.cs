using System.Collections.Generic;

namespace alnevan.resourcebuilder.kBuilder.Project.App.XHelper
{
    /// <summary>
    /// A place in an XML text: the elements open there, from the root inwards. Each entry holds
    /// the name of one element.
    /// </summary>
    public class XmlElementInformation
    {
        public string Name { get; }

        public List<XmlElementInformation> Elements { get; } = new List<XmlElementInformation>();

        public bool IsEmpty => Elements.Count == 0;

        public XmlElementInformation(string name = null)
        {
            Name = name;
        }
    }
}
