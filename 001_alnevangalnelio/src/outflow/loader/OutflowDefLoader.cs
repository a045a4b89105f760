using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.outflow.operation.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.outflow.loader
{
    /// <summary>
    /// Maps an export flow definition (name, description and operations) to and from an OutflowDef
    /// element, with OutflowDefs as the list element.
    /// </summary>
    public class OutflowDefLoader : LoaderBase<OutflowDef>
    {
        public OutflowDefLoader()
            : base(Xml.OutflowDef, Xml.OutflowDefs)
        {
        }

        protected override void createFromXml(XElement outflowDefXml, OutflowDef outflowDef)
        {
            outflowDef.Name = outflowDefXml.GetString(Xml.Name, null);
            outflowDef.Description = outflowDefXml.GetString(Xml.Description, null);

            XElement operationsXml = outflowDefXml.Element(Xml.Operations);
            if (operationsXml != null)
            {
                outflowDef.Operations.AddRange(new OperationLoader().CreateListFromXml(operationsXml));
            }
        }

        protected override void createXml(OutflowDef outflowDef, XElement outflowDefXml)
        {
            outflowDefXml.SetValue(Xml.Name, outflowDef.Name);
            outflowDefXml.SetValue(Xml.Description, outflowDef.Description);

            // An empty list writes no Operations element, which reads back as the empty list.
            if (outflowDef.Operations != null && outflowDef.Operations.Any())
            {
                outflowDefXml.Add(new OperationLoader().CreateListXml(outflowDef.Operations, Xml.Operations));
            }
        }

        public static class Xml
        {
            public const string OutflowDef = "OutflowDef";
            public const string OutflowDefs = "OutflowDefs";
            public const string Name = "Name";
            public const string Description = "Description";
            public const string Operations = "Operations";
        }
    }
}
