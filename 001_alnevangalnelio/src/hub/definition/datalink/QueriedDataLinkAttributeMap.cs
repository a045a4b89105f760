/*
 * Pairs a source path with a target path for one attribute mapping, stored under the "FromPath"
 * and "ToPath" keys of an "AttributeMap" element; QueriedDataLink keeps these in its attribute map
 * list.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.datalink
{
    public class QueriedDataLinkAttributeMap
        : Propertied
    {
        public string FromPath()
        {
            return Properties.String("FromPath");
        }

        public QueriedDataLinkAttributeMap FromPath(string fromPath)
        {
            Properties.String("FromPath",  fromPath);
            return this;
        }

        public string ToPath()
        {
            return Properties.String("ToPath");
        }

        public QueriedDataLinkAttributeMap ToPath(string toPath)
        {
            Properties.String("ToPath", toPath);
            return this;
        }

        private static class Names
        {
            /// <summary>
            /// This is the element name given to instances made by the parameterless constructor.
            /// </summary>
            public const string AttributeMap = "AttributeMap";
        }

        public QueriedDataLinkAttributeMap()
            : base(Names.AttributeMap) { }

        public QueriedDataLinkAttributeMap(PropertyCollection properties)
            : base(properties) { }
    }
}
