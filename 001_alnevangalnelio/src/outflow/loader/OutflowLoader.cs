/*
 * Fills an Outflow from XML and writes one back, as the two overrides of LoaderBase. Scalar fields
 * go through the GetString, GetLong, GetEnum and SetValue helpers. Parameters go through
 * ParameterCollectionLoader with the loader's Session, and entity sources are built by hand. Null
 * and empty lists are written differently for parameters and for sources, so the two do not
 * round-trip the same way.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.inflow;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.outflow.loader
{
    /// <summary>
    /// Maps an export run request: the flow name, its partition, the parameters and the named
    /// entity sources, each a Source element holding one Value element per local entity id.
    /// </summary>
    public class OutflowLoader : LoaderBase<Outflow>
    {
        /// <summary>
        /// The session goes to the base class and comes back as Session, which both
        /// parameter-loader calls use.
        /// </summary>
        public OutflowLoader(SessionInstance sessionInstance)
            : base(Xml.Outflow, Xml.Outflows, sessionInstance)
        {
        }

        protected override void createFromXml(XElement outflowXml, Outflow outflow)
        {
            outflow.Name = outflowXml.GetString(Xml.Name, null);
            outflow.PartitionId = outflowXml.GetLong(Xml.PartitionId);
            outflow.PartitionPath = outflowXml.GetString(Xml.PartitionPath, null);
            // Both enums are read and written with their Default member passed as the fallback, so
            // the reading and writing sides agree.
            outflow.ResolvePartition = outflowXml.GetEnum(Xml.ResolvePartition, ResolvePartitionType.Default);
            outflow.ChildPartitionInclusion = outflowXml.GetEnum(Xml.ChildPartitionInclusion, ChildPartitionType.Default);

            XElement parametersXml = outflowXml.Element(Xml.Parameters);
            if (parametersXml != null)
            {
                // With no Parameters element, Parameters keeps whatever value the new Outflow
                // already has.
                outflow.Parameters = new ParameterCollectionLoader(Session).CreateFromXml(parametersXml);
            }

            XElement sourcesXml = outflowXml.Element(Xml.NamedEntitySources);
            if (sourcesXml != null)
            {
                // The list is replaced, not appended to. Sources keep document order, and an empty
                // NamedEntitySources element gives an empty list rather than null.
                outflow.NamedEntitySources = sourcesXml.Elements(Xml.Source).Select(sourceXml =>
                {
                    var source = new NamedEntitySource { Name = sourceXml.GetString(Xml.Name, null) };
                    // Each Value holds one id, so <Value>42</Value> gives 42. Text that is not a
                    // whole number throws FormatException, and a number outside the long range
                    // throws OverflowException.
                    source.Values.AddRange(sourceXml.Elements(Xml.Value).Select(v => long.Parse(v.Value)));
                    return source;
                }).ToList();
            }
        }

        protected override void createXml(Outflow outflow, XElement outflowXml)
        {
            outflowXml.SetValue(Xml.Name, outflow.Name);
            outflowXml.SetValue(Xml.PartitionId, outflow.PartitionId);
            outflowXml.SetValue(Xml.PartitionPath, outflow.PartitionPath);
            outflowXml.SetValue(Xml.ResolvePartition, outflow.ResolvePartition, ResolvePartitionType.Default);
            outflowXml.SetValue(Xml.ChildPartitionInclusion, outflow.ChildPartitionInclusion, ChildPartitionType.Default);

            // Null and empty parameter collections both write nothing.
            if (outflow.Parameters != null && outflow.Parameters.Any())
            {
                outflowXml.Add(new ParameterCollectionLoader(Session).CreateXml(outflow.Parameters));
            }

            // NamedEntitySources starts null; no element is written then.
            if (outflow.NamedEntitySources != null)
            {
                // An empty list still writes an empty NamedEntitySources element, which reads back
                // as an empty list.
                outflowXml.Add(new XElement(Xml.NamedEntitySources,
                    outflow.NamedEntitySources.Select(source =>
                    {
                        // A source named Orders with ids 1 and 2 becomes a Source with two Value
                        // elements, 1 and 2, plus the name written by SetValue. A source with no
                        // ids keeps only its name.
                        var sourceXml = new XElement(Xml.Source, source.Values.Select(v => new XElement(Xml.Value, v)));
                        sourceXml.SetValue(Xml.Name, source.Name);
                        return sourceXml;
                    })));
            }
        }

        public static class Xml
        {
            public const string Outflow = "Outflow";
            public const string Outflows = "Outflows";
            public const string Name = "Name";
            public const string PartitionId = "PartitionId";
            public const string PartitionPath = "PartitionPath";
            public const string ResolvePartition = "ResolvePartition";
            public const string ChildPartitionInclusion = "ChildPartitionInclusion";
            public const string Parameters = "Parameters";
            public const string NamedEntitySources = "NamedEntitySources";
            public const string Source = "Source";
            public const string Value = "Value";
        }
    }
}
