/*
 * Maps an Inflow to and from XML. Its name, partition id, partition entity id, partition path and
 * partition resolution mode are plain values, and its sources are nested under a Sources element
 * handled by SourceLoader. The session given to the constructor goes to the base class and is
 * handed on, through Session, to each SourceLoader, which passes it to the EntitySetLoader for
 * each source's items.
 */
namespace alnevan.galnelio.inflow.loader
{
    using System.Linq;
    using System.Xml.Linq;
    using alnevan.galnelio.loader;
    using alnevan.galnelio.session;
    using alnevan.galnelio.utility;

    public class InflowLoader : LoaderBase<Inflow>
    {
        public InflowLoader(SessionInstance sessionInstance)
            : base(Xml.Inflow, Xml.Inflows, sessionInstance)
        {
        }

        protected override void createFromXml(XElement inflowXml, Inflow inflow)
        {
            inflow.Name = inflowXml.GetString(Xml.Name);
            inflow.PartitionId = inflowXml.GetLong(Xml.PartitionId);
            inflow.PartitionEntityId = inflowXml.GetLong(Xml.PartitionEntityId);
            inflow.PartitionPath = inflowXml.GetString(Xml.PartitionPath);
            // ResolvePartitionType.Default is the fallback here and is also given as the default
            // when writing, so both sides agree on it.
            inflow.ResolvePartition = inflowXml.GetEnum<ResolvePartitionType>(Xml.ResolvePartition, ResolvePartitionType.Default);

            XElement sourcesXml = inflowXml.Element(Xml.Sources);
            if (sourcesXml != null)
            {
                // A new SourceLoader is made for each call and shares this loader's session.
                SourceLoader sourceLoader = new SourceLoader(Session);
                inflow.Sources.AddRange(sourceLoader.CreateListFromXml(sourcesXml));
            }
        }

        protected override void createXml(Inflow inflow, XElement inflowXml)
        {
            inflowXml.SetValue(Xml.Name, inflow.Name);
            inflowXml.SetValue(Xml.PartitionId, inflow.PartitionId);
            inflowXml.SetValue(Xml.PartitionEntityId, inflow.PartitionEntityId);
            inflowXml.SetValue(Xml.PartitionPath, inflow.PartitionPath);
            inflowXml.SetValue(Xml.ResolvePartition, inflow.ResolvePartition, ResolvePartitionType.Default);

            // A null or empty Sources list writes no Sources element; reading that XML adds
            // nothing, so the list stays empty.
            if (inflow.Sources != null && inflow.Sources.Any())
            {
                SourceLoader sourceLoader = new SourceLoader(Session);
                inflowXml.Add(sourceLoader.CreateListXml(inflow.Sources, Xml.Sources));
            }
        }

        public static class Xml
        {
            public const string Inflow = "Inflow";

            public const string Inflows = "Inflows";

            public const string Name = "Name";

            public const string PartitionId = "PartitionId";

            public const string PartitionEntityId = "PartitionEntityId";

            public const string PartitionPath = "PartitionPath";

            public const string ResolvePartition = "ResolvePartition";

            public const string Sources = "Sources";

            public const string Source = "Source";
        }
    }
}
