/*
 * Reads and writes a data get result as a "Get" element, using a session that is passed on to the
 * entity set and criteria loaders. Reading fills the id, refresh flag and notification key first,
 * then the common Result fields, and stops there if the result has errors. Otherwise it loads
 * parameters, entity definitions, column definitions, the entity set, criteria, exports and
 * notification entity names, each only when its element is present. Writing covers fewer members
 * than reading.
 */
using alnevan.galnelio.context.loader;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.entity.loader;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.xml;

using alnevan.galnelio.utility;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;

namespace alnevan.galnelio.service.get.loader
{
    public class GetResultLoader : LoaderBase<GetResult>
    {
        public GetResultLoader(SessionInstance sessionInstance)
            : base(XName.Get("Get"), XName.Get("Gets"), sessionInstance)
        { 
        }

        protected override void createFromXml(XElement getResultXml, GetResult getResult)
        {
            getResult.Id = getResultXml.GetString("Id");
            // Falls back to BooleanType.Default when no value is found.
            getResult.ManualRefresh = getResultXml.GetEnum<BooleanType>("ManualRefresh", BooleanType.Default);
            getResult.NotificationDomainKey = getResultXml.GetString("NotificationDomainKey");
            
            ResultHelper.FillResult(getResultXml, getResult);

            // When there are errors, DataSourceName, parameters, definitions and the entity set
            // keep whatever the GetResult already held.
            if (!getResult.HasErrors)
            {
                getResult.DataSourceName = getResultXml.GetString("DataSource");
                var parametersXml = getResultXml.Element("Parameters");

                if (parametersXml != null)
                {
                    var parameterLoader = new ParameterLoader();

                    // Each "Parameter" child is loaded on its own and appended, so an empty
                    // "Parameters" element adds nothing.
                    foreach (var parameterXml in parametersXml.Elements("Parameter"))
                    {
                        getResult.Parameters.Add(parameterLoader.CreateFromXml(parameterXml));
                    }
                }

                // Descendants searches at any depth and takes the first "EntityDefs" in document
                // order. Only when there is none are "EntityDef" elements read as direct children
                // of the result element.
                var entityDefsXml = getResultXml.Descendants("EntityDefs").FirstOrDefault();
                if (entityDefsXml != null)
                {
                    var entityDefLoader = new EntityDefLoader();
                    var entityDefsXmlList = entityDefsXml.Elements("EntityDef");

                    foreach (var entityDefXml in entityDefsXmlList)
                    {
                        var entityDef = entityDefLoader.CreateFromXml(entityDefXml);
                        getResult.EntityDefs.Add(entityDef);
                    }
                }
                else
                {
                    var entitiesDefXmlList = getResultXml.Elements("EntityDef");
                    var entityDefLoader = new EntityDefLoader();

                    foreach (var entityDefXml in entitiesDefXmlList)
                    {
                        var entityDef = entityDefLoader.CreateFromXml(entityDefXml);
                        getResult.EntityDefs.Add(entityDef);
                    }
                }

                // Like EntityDefs, ColumnDefs is found at any depth, but there is no fallback to
                // direct "ColumnDef" children.
                var columnDefsXml = getResultXml.Descendants("ColumnDefs").FirstOrDefault();
                if (columnDefsXml != null)
                {
                    var columnDefLoader = new ColumnDefLoader();
                    var columnDefXmlList = columnDefsXml.Elements("ColumnDef");

                    foreach (var columnDefXml in columnDefXmlList)
                    {
                        var columnDef = columnDefLoader.CreateFromXml(columnDefXml);
                        getResult.ColumnDefs.Add(columnDef);
                    }
                }

                // Runs after the entity definitions are loaded, so the entity set loader is built
                // with getResult.EntityDefs already filled.
                var entitySetXml = getResultXml.Element("EntitySet");

                if (entitySetXml != null)
                {
                    var entitySetLoader = new EntitySetLoader(getResult.EntityDefs, Session);
                    getResult.EntitySet = entitySetLoader.CreateFromXml(entitySetXml);
                }
                var criteriaXml = getResultXml.Element("Criteria");
                if (criteriaXml != null)
                {
                    var criteriaLoader = new DataSourceCriteriaLoader(Session);
                    getResult.Criteria = criteriaLoader.CreateFromXml(criteriaXml);
                }

                var exportsXml = getResultXml.Element("Exports");
                if (exportsXml != null)
                {
                    foreach (var exportXml in exportsXml.Elements("Export"))
                    {
                        // Each export is kept as its XML element wrapped in XmlData and is not
                        // parsed further here.
                        getResult.Exports.Add(new XmlData(exportXml));
                    }
                }

                var notificationEntityDefsXml = getResultXml.Element("NotificationEntityDefs");
                if (notificationEntityDefsXml != null)
                {
                    // A new set replaces any earlier one, and repeated names collapse into one
                    // entry; for example, two entries named "Order" give a set of one.
                    getResult.NotificationEntityDefs = new HashSet<string>();
                    foreach (var entityDefEntry in notificationEntityDefsXml.Elements("EntityDef"))
                    {
                        var entityDefName = entityDefEntry.GetString("Name");
                        getResult.NotificationEntityDefs.Add(entityDefName);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the id, data source, refresh flag, parameters, entity definitions, entity set and
        /// column definitions. NotificationDomainKey, criteria, exports and notification entity
        /// names are not written.
        /// </summary>
        protected override void createXml(GetResult getResult, XElement getResultXml)
        {
            getResultXml.SetValue("Id", getResult.Id);
            getResultXml.SetValue("DataSource", getResult.DataSourceName);
            getResultXml.SetValue("ManualRefresh", getResult.ManualRefresh, BooleanType.Default);

            var parameterCollectionLoader = new ParameterCollectionLoader();

            getResultXml.Add(parameterCollectionLoader.CreateXml(getResult.Parameters));

            var entityDefLoader = new EntityDefLoader();
            var entityDefsXml = entityDefLoader.CreateListXml(getResult.EntityDefs);
            getResultXml.Add(entityDefsXml);

            // The entity set is written with a loader given the same EntityDefs that were just
            // written.
            var entitySetLoader = new EntitySetLoader(getResult.EntityDefs, Session);
            var entitySetXml = entitySetLoader.CreateXml(getResult.EntitySet);
            getResultXml.Add(entitySetXml);

            var columnDefLoader = new ColumnDefLoader();
            var columnDefsXml = columnDefLoader.CreateListXml(getResult.ColumnDefs);
            getResultXml.Add(columnDefsXml);
        }
    }
}
