using System.Collections.Generic;

namespace alnevan.resourcebuilder.kBuilder.Project.App.XHelper
{
    /// <summary>
    /// An element that the schema declares: its name, the name of its type, the child elements and
    /// the attributes it allows.
    /// </summary>
    public class XsdElementInformation
    {
        public string Name { get; }

        public string DataType { get; }

        public List<XsdElementInformation> Elements { get; } = new List<XsdElementInformation>();

        public List<XsdAttributeInformation> Attributes { get; } = new List<XsdAttributeInformation>();

        public XsdElementInformation(string name, string dataType)
        {
            Name = name;
            DataType = dataType;
        }
    }
}
