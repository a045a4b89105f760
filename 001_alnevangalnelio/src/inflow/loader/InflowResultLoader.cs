/*
 * Maps an InflowResult to and from XML: its name as a plain value and its working sets under a
 * WorkingSets element, each read and written by a WorkingSetLoader that gets this loader's
 * session.
 */
namespace alnevan.galnelio.inflow.loader
{
    using System.Linq;
    using System.Xml.Linq;
    using alnevan.galnelio.loader;
    using alnevan.galnelio.session;
    using alnevan.galnelio.utility;

    public class InflowResultLoader : LoaderBase<InflowResult>
    {
        public InflowResultLoader(SessionInstance sessionInstance)
            : base(Xml.InflowResult, Xml.InflowResults, sessionInstance)
        {
        }

        protected override void createFromXml(XElement inflowResultXml, InflowResult inflowResult)
        {
            inflowResult.Name = inflowResultXml.GetString(Xml.Name);

            XElement workingSetsXml = inflowResultXml.Element(Xml.WorkingSets);
            // Without a WorkingSets element nothing is appended; AddRange relies on WorkingSets
            // already being a list on the new result.
            if (workingSetsXml != null)
            {
                WorkingSetLoader workingSetLoader = new WorkingSetLoader(Session);
                inflowResult.WorkingSets.AddRange(workingSetLoader.CreateListFromXml(workingSetsXml));
            }
        }

        protected override void createXml(InflowResult inflowResult, XElement inflowResultXml)
        {
            inflowResultXml.SetValue(Xml.Name, inflowResult.Name);

            // A null or empty WorkingSets collection writes no element, which reads back as no
            // working sets added.
            if (inflowResult.WorkingSets != null && inflowResult.WorkingSets.Any())
            {
                WorkingSetLoader workingSetLoader = new WorkingSetLoader(Session);
                inflowResultXml.Add(workingSetLoader.CreateListXml(inflowResult.WorkingSets, Xml.WorkingSets));
            }
        }

        public static class Xml
        {
            public const string InflowResult = "InflowResult";

            public const string InflowResults = "InflowResults";

            public const string WorkingSets = "WorkingSets";

            public const string Name = "Name";
        }
    }
}
