namespace alnevan.resourcebuilder.kBuilder.Project.App.XHelper
{
    /// <summary>
    /// An attribute that the schema allows on an element, with the name of its type.
    /// </summary>
    public class XsdAttributeInformation
    {
        public string Name { get; }

        public string DataType { get; }

        public XsdAttributeInformation(string name, string dataType)
        {
            Name = name;
            DataType = dataType;
        }
    }
}
