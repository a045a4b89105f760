/*
 * Converts an EntityView to and from XML. createFromXml fills the base fields, then the view's own
 * values, an optional Where condition list, Invalidation paths and report entries, and createXml
 * writes them back in the same shape. Reports come either from a Reports element with one Report
 * child per entry, each with its own optional Where, or, when that element is absent, from a
 * single Report value on the view itself. createXml writes only the Reports form, so a view read
 * from the single-value form is written back as a one-entry Reports list.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.entity.loader
{
    public class EntityViewLoader : AppResourceLoaderBase<EntityView>
    {
        public EntityViewLoader() : base("EntityView", "EntityViews") { }

        override protected void createFromXml(System.Xml.Linq.XElement entityViewXml, EntityView entityView)
        {
            base.createFromXml(entityViewXml, entityView);
            entityView.EntityDef = entityViewXml.GetString("EntityDef");
            entityView.EntityPath = entityViewXml.GetString("EntityPath");
            entityView.IsDefault = entityViewXml.GetBool("IsDefault");
            entityView.PrintableReport = entityViewXml.GetString("PrintableReport");
            entityView.Ref = entityViewXml.GetString("Ref");
            // Kept in a local instead of a property because it is used below only as the fallback
            // when there is no Reports element.
            String report = entityViewXml.GetString("Report");
            entityView.Type = entityViewXml.GetString("Type");
            entityView.View = entityViewXml.GetString("View");
            entityView.WeightedRank = entityViewXml.GetLong("WeightedRank");

            var whereXml = entityViewXml.Element("Where");
            if (whereXml != null)
            {
                // A fresh ConditionalLoader is created here and again for each report's Where.
                entityView.Where = new ConditionalLoader().CreateListFromXml(whereXml, true);
            }

            var invalsXml = entityViewXml.Element("Invalidations");
            if (invalsXml != null)
            {
                foreach (var invalidationXml in invalsXml.Elements("Invalidation"))
                {
                    var invalidation = new Invalidation
                    {
                        Path = invalidationXml.GetString("Path")
                    };
                    // Invalidations must already be non-null, since entries are added to it
                    // directly; each Invalidation child contributes only its Path.
                    entityView.Invalidations.Add(invalidation);
                }
            }

            var reportsXml = entityViewXml.Element("Reports");
            if (reportsXml != null)
            {
                foreach (var xml in reportsXml.Elements("Report"))
                {
                    var entityViewReport = new EntityViewReport{Report = xml.GetString("Report")};
                    var reportWhereXml = xml.Element("Where");
                    if (reportWhereXml != null)
                    {
                        entityViewReport.Where = new ConditionalLoader().CreateListFromXml(reportWhereXml, true);
                    }
                    entityView.Reports.Add(entityViewReport);
                }
            }
            else if (!string.IsNullOrEmpty(report))
            {
                var entityViewReport = new EntityViewReport { Report = report };
                entityView.Reports.Add(entityViewReport);
            }
        }

        protected override void createXml(EntityView entityView, XElement entityViewXml)
        {
            base.createXml(entityView, entityViewXml);
            entityViewXml.SetValue("EntityDef", entityView.EntityDef);
            entityViewXml.SetValue("EntityPath", entityView.EntityPath);
            entityViewXml.SetValue("IsDefault", entityView.IsDefault, false);
            entityViewXml.SetValue("PrintableReport", entityView.PrintableReport);
            entityViewXml.SetValue("Ref", entityView.Ref);
            entityViewXml.SetValue("Type", entityView.Type);
            entityViewXml.SetValue("View", entityView.View);
            entityViewXml.SetValue("WeightedRank", entityView.WeightedRank, 0L);
            // Where is written whenever it is non-null, even when the list is empty, unlike
            // Invalidations, which need at least one entry.
            if (entityView.Where != null)
            {
                var conditionLoader = new ConditionalLoader();
                entityViewXml.Add(conditionLoader.CreateXmlFromList(entityView.Where, "Where"));
            }

            if (entityView.Invalidations != null && entityView.Invalidations.Count > 0)
            {
                var invalidationsXml = new XElement("Invalidations");
                foreach (var invalidation in entityView.Invalidations)
                {
                    var invalidationXml = new XElement("Invalidation");
                    invalidationXml.SetValue("Path", invalidation.Path);
                    invalidationsXml.Add(invalidationXml);
                }
                entityViewXml.Add(invalidationsXml);
            }

            // A non-null but empty Reports list still produces an empty Reports element; reading
            // that back finds the element and therefore skips the single Report fallback.
            if (entityView.Reports != null)
            {
                var reportsXml = new XElement("Reports");
                foreach (var report in entityView.Reports)
                {
                    var reportXml = new XElement("Report");
                    reportXml.SetValue("Report", report.Report);
                    if (report.Where != null)
                    {
                        var whereLoader = new ConditionalLoader();
                        reportXml.Add(whereLoader.CreateXmlFromList(report.Where, "Where"));
                    }

                    reportsXml.Add(reportXml);
                }
                entityViewXml.Add(reportsXml);
            }
        }
    }
}
