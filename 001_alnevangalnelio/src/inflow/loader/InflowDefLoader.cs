/*
 * Maps an InflowDef to and from XML. createFromXml reads its name, description and transaction
 * scope, then hands any SourceDefs and Operations child elements to SourceDefLoader and
 * OperationLoader, and createXml writes the same values back under the same names. Both directions
 * take their element names from the nested Xml class, so the read and write sides must change
 * together.
 */
namespace alnevan.galnelio.inflow.loader
{
    using System.Linq;
    using System.Xml.Linq;
    using entity;
    using inflow.operation;
    using inflow.operation.loader;
    using alnevan.galnelio.loader;
    using alnevan.galnelio.utility;

    public class InflowDefLoader : LoaderBase<InflowDef>
    {
        /// <summary>
        /// One SourceDefLoader, built once by the static constructor, is shared by every
        /// InflowDefLoader instance for reading and writing source definitions; it takes no
        /// session, while an OperationLoader is made new on each call.
        /// </summary>
        private static SourceDefLoader _setDefLoader;

        static InflowDefLoader()
        {
            _setDefLoader = new SourceDefLoader();
        }

        public InflowDefLoader()
            : base(Xml.InflowDef, Xml.InflowDefs)
        {
        }

        protected override void createFromXml(XElement inflowDefXml, InflowDef inflowDef)
        {
            inflowDef.Name = inflowDefXml.GetString(Xml.Name);
            inflowDef.Description = inflowDefXml.GetString(Xml.Description);
            inflowDef.TransactionScope = inflowDefXml.GetEnum<InflowTransactionScope>(Xml.TransactionScope, InflowTransactionScope.Default);

            XElement sourceDefsXml = inflowDefXml.Element(Xml.SourceDefs);
            // A missing SourceDefs or Operations element leaves that list as the new InflowDef
            // already holds it; AddRange appends, so those lists must already exist on the entity.
            if (sourceDefsXml != null)
            {
                inflowDef.SourceDefs.AddRange(_setDefLoader.CreateListFromXml(sourceDefsXml));
            }

            XElement operationsXml = inflowDefXml.Element(Xml.Operations);
            if (operationsXml != null)
            {
                OperationLoader operationLoader = new OperationLoader();
                inflowDef.Operations.AddRange(operationLoader.CreateListFromXml(operationsXml));
            }
        }

        protected override void createXml(InflowDef inflowDef, XElement inflowDefXml)
        {
            inflowDefXml.SetValue(Xml.Name, inflowDef.Name);
            inflowDefXml.SetValue(Xml.Description, inflowDef.Description);
            inflowDefXml.SetValue(Xml.TransactionScope, inflowDef.TransactionScope);

            // A null or empty list writes no container element, which reads back as a list with
            // nothing added, so an empty list survives the round trip.
            if (inflowDef.SourceDefs != null && inflowDef.SourceDefs.Any())
            {
                inflowDefXml.Add(_setDefLoader.CreateListXml(inflowDef.SourceDefs, Xml.SourceDefs));
            }

            if (inflowDef.Operations != null && inflowDef.Operations.Any())
            {
                OperationLoader operationLoader = new OperationLoader();
                inflowDefXml.Add(operationLoader.CreateListXml(inflowDef.Operations, Xml.Operations));
            }
        }

        public static class Xml
        {
            public const string Name = "Name";

            public const string Description = "Description";

            public const string InflowDef = "InflowDef";

            public const string InflowDefs = "InflowDefs";

            public const string SourceDefs = "SourceDefs";

            public const string Operation = "Operation";

            public const string Operations = "Operations";

            public const string TransactionScope = "TransactionScope";
        }
    }
}
