/*
 * Reads and writes an export run result in XML as the two overrides of LoaderBase, handing the
 * targets to TargetLoader with the loader's Session.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.outflow.loader
{
    /// <summary>
    /// Maps the result of an export run: its name and the targets it filled.
    /// </summary>
    public class OutflowResultLoader : LoaderBase<OutflowResult>
    {
        public OutflowResultLoader(SessionInstance sessionInstance)
            : base(Xml.OutflowResult, Xml.OutflowResults, sessionInstance)
        {
        }

        protected override void createFromXml(XElement outflowResultXml, OutflowResult outflowResult)
        {
            outflowResult.Name = outflowResultXml.GetString(Xml.Name, null);

            XElement targetsXml = outflowResultXml.Element(Xml.Targets);
            if (targetsXml != null)
            {
                // Targets read from XML are appended to the list the new result already holds.
                outflowResult.Targets.AddRange(new TargetLoader(Session).CreateListFromXml(targetsXml));
            }
        }

        protected override void createXml(OutflowResult outflowResult, XElement outflowResultXml)
        {
            outflowResultXml.SetValue(Xml.Name, outflowResult.Name);

            // A null or empty target list writes no Targets element, and reading that back leaves
            // the list as the new result holds it.
            if (outflowResult.Targets != null && outflowResult.Targets.Any())
            {
                outflowResultXml.Add(new TargetLoader(Session).CreateListXml(outflowResult.Targets, Xml.Targets));
            }
        }

        public static class Xml
        {
            public const string OutflowResult = "OutflowResult";
            public const string OutflowResults = "OutflowResults";
            public const string Name = "Name";
            public const string Targets = "Targets";
        }
    }
}
