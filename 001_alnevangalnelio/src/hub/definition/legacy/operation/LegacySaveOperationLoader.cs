/*
 * Gives save operations the same CreateFromXml and CreateXml entry points as the other operation
 * loaders. Both methods leave their arguments unchanged.
 */
using System.Xml.Linq;

namespace alnevan.galnelio.hub.definition.legacy.operation
{
    public class LegacySaveOperationLoader
    {
        public LegacySaveOperationLoader()
        {
        }

        public void CreateFromXml(XElement saveOperationXml, LegacySaveOperation saveOperation)
        {
        }

        public void CreateXml(LegacySaveOperation saveOperation, XElement saveOperationXml)
        {
        }
    }
}
