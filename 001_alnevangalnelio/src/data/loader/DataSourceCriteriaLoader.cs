/*
 * Reads a DataSourceCriteria from XML and writes it back. createFromXml first reads the scalar
 * settings by name, then fills each optional part (task shadow keys, parameters, data fields,
 * search result criteria, parameter entity, matches) only when its element is present. createXml
 * writes the same scalars with SetValue and adds each optional part only when it is set and, for
 * collections, not empty. Nested parts are handled by their own loaders, and each one is given
 * this loader's Session.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.hub.query.match;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.data.loader
{
    /// <summary>
    /// Provides the methods to serialize/deserialize the whole DataSource criteria structure from XML to C# object and verse versa.
    /// </summary>
    public class DataSourceCriteriaLoader : LoaderBase<DataSourceCriteria>
    {
        /// <summary>
        /// "Criteria" and "Criterias" are the singular and plural element names passed to
        /// LoaderBase.
        /// </summary>
        public DataSourceCriteriaLoader(SessionInstance session) : base("Criteria", "Criterias", session) { }

        /// <summary>
        /// Convert from XML structure to C# object representation of DataSourceCriteria.
        /// </summary>
        /// <param name="criteriaXml">DataSourceCriteria Xml structure need to be deserialize.</param>
        /// <param name="criteria">Instance of DataSourceCriteria need to fill into properly.</param>
        protected override void createFromXml(XElement criteriaXml, DataSourceCriteria criteria)
        {
            // Each scalar is looked up by element name, so the order of elements in the input does
            // not matter.
            criteria.Page = criteriaXml.GetLong("Page");
            criteria.PageSize = criteriaXml.GetLong("PageSize");
            criteria.IncludeColumnDefs = criteriaXml.GetBool("IncludeColumnDefs");
            criteria.IncludeEntityDefs = criteriaXml.GetBool("IncludeEntityDefs");
            criteria.IncludeLookups = criteriaXml.GetBool("IncludeLookups");
            criteria.PartitionId = criteriaXml.GetLong("PartitionId");
            criteria.PartitionName = criteriaXml.GetString("PartitionName");
            // The two enums use explicit fallbacks here: Data for SelectMode and Default for
            // ChildPartitionMode.
            criteria.SelectMode = criteriaXml.GetEnum<DataSourceSelectMode>("SelectMode", DataSourceSelectMode.Data);
            criteria.IgnorePaging = criteriaXml.GetBool("IgnorePaging");
            criteria.ChildPartitionMode = criteriaXml.GetEnum<DataSourceChildPartitionMode>("ChildPartitionMode", DataSourceChildPartitionMode.Default);
            criteria.RowOffset = criteriaXml.GetLong("RowOffset");
            criteria.Deleted = criteriaXml.GetBool("Deleted", false);
            criteria.AllowSelectTrimming = criteriaXml.GetBool("AllowSelectTrimming", false);

            // A missing TaskShadowKeys element leaves the property as the new criteria object has
            // it. A present but empty one yields an empty list.
            XElement taskShadowKeysXml = criteriaXml.Element("TaskShadowKeys");
            if(taskShadowKeysXml != null)
            {
                List<System.Guid> taskShadowKeys = new List<System.Guid>();
                foreach(System.Xml.Linq.XElement taskShadowKeyXml in taskShadowKeysXml.Elements())
                {
                    System.Guid taskShadowKey;
                    // Children with another name, or whose text does not parse as a Guid, are
                    // skipped without error. For example, three children with one malformed key
                    // give a list of two.
                    if(taskShadowKeyXml.IsElement("TaskShadowKey") && System.Guid.TryParse(taskShadowKeyXml.GetInnerContent(), out taskShadowKey))
                    {
                        taskShadowKeys.Add(taskShadowKey);
                    }
                }
                criteria.TaskShadowKeys = taskShadowKeys;
            }

            // Parameters, DataFields and SearchResultCriteria are each read by their own loader
            // and only when their element exists.
            XElement parametersXml = criteriaXml.Element("Parameters");
            if (parametersXml != null)
            {
                ParameterCollectionLoader parameterCollectionLoader = new ParameterCollectionLoader(Session);
                criteria.Parameters = parameterCollectionLoader.CreateFromXml(parametersXml);
            }

            XElement dataFields = criteriaXml.Element("DataFields");
			if (dataFields != null)
			{
                DataFieldCollectionLoader dataFieldCollectionLoader = new DataFieldCollectionLoader(Session);
                criteria.DataFields = dataFieldCollectionLoader.CreateFromXml(dataFields);
			}

            XElement resultCriteriaXml = criteriaXml.Element("SearchResultCriteria");
            if(resultCriteriaXml != null)
            {
                SearchResultCriteriaLoader loader = new SearchResultCriteriaLoader(Session);
                criteria.SearchResultCriteria = loader.CreateFromXml(resultCriteriaXml);
            }


            // The writer always wraps the parameter entity alone in this set, so only the first
            // entity is read back.
            XElement parameterEntitySetXml = criteriaXml.Element("ParameterEntitySet");
            if (parameterEntitySetXml != null)
            {
                EntitySet parameterEntitySet = new EntitySetLoader(Session).CreateFromXml(parameterEntitySetXml);
                criteria.ParameterEntity = parameterEntitySet.Entities[0];
            }

            // The Matches element is read as a PropertyCollection with an empty second argument,
            // matching the string.Empty that createXml passes.
            XElement matchesXml = criteriaXml.Element("Matches");
            if (matchesXml != null)
            {
                criteria.Matches = new MatchCollection(new PropertyCollection(matchesXml,""));
            }
        }

        /// <summary>
        /// Convert from C# object representation of DataSourceCriteria into correct XML structure.
        /// </summary>
        /// <param name="criteria">DataSourceCriteria object content need to serialize.</param>
        /// <param name="criteriaXml">An corresponding XElement of DataSourceCriteria holds all of its information.</param>
        protected override void createXml(DataSourceCriteria criteria, XElement criteriaXml)
        {

            // The third argument is the default value passed to SetValue for each field.
            criteriaXml.SetValue("Page", criteria.Page, 0L);
            criteriaXml.SetValue("PageSize", criteria.PageSize, 0L);
            criteriaXml.SetValue("IncludeColumnDefs", criteria.IncludeColumnDefs, false);
            criteriaXml.SetValue("IncludeEntityDefs", criteria.IncludeEntityDefs, false);
            criteriaXml.SetValue("IncludeLookups", criteria.IncludeLookups, false);
            criteriaXml.SetValue("PartitionId", criteria.PartitionId, 0L);
            criteriaXml.SetValue("PartitionName", criteria.PartitionName, (string)null);
            // Enums are written by name through ToString, the form GetEnum reads back.
            criteriaXml.SetValue("SelectMode", criteria.SelectMode.ToString(), (string)null);
            criteriaXml.SetValue("IgnorePaging", criteria.IgnorePaging, false);
            criteriaXml.SetValue("ChildPartitionMode", criteria.ChildPartitionMode.ToString(), (string)null);
            criteriaXml.SetValue("RowOffset", criteria.RowOffset, 0L);
            criteriaXml.SetValue("Deleted", criteria.Deleted, false);
            criteriaXml.SetValue("AllowSelectTrimming", criteria.AllowSelectTrimming, false);



            // An empty collection is written like a missing one, so after reading back the
            // property keeps whatever the new criteria object has.
            if (criteria.Parameters != null && criteria.Parameters.Count > 0)
            {
                ParameterCollectionLoader parameterCollectionLoader = new ParameterCollectionLoader(Session);
                criteriaXml.Add(parameterCollectionLoader.CreateXml(criteria.Parameters));
            }

            if (criteria.DataFields != null && criteria.DataFields.Count > 0)
            {
                DataFieldCollectionLoader dataFieldCollectionLoader = new DataFieldCollectionLoader(Session);
                criteriaXml.Add(dataFieldCollectionLoader.CreateXml(criteria.DataFields));
            }

            if (criteria.SearchResultCriteria != null)
            {
                SearchResultCriteriaLoader loader = new SearchResultCriteriaLoader(Session);
                criteriaXml.Add(loader.CreateXml(criteria.SearchResultCriteria));
            }

            // SearchResultCriteria is written above only when it is non-null. The parameter entity
            // is wrapped in a one-entity EntitySet under the name "ParameterEntitySet", the name
            // createFromXml looks up before taking Entities[0].
            if (criteria.ParameterEntity != null)
            {
                EntitySet inputEntitySet = new EntitySet();
                inputEntitySet.Entities.Add(criteria.ParameterEntity);
                XElement inputEntitySetXml = new EntitySetLoader(Session).CreateXml(inputEntitySet, "ParameterEntitySet");
                criteriaXml.Add(inputEntitySetXml);
            }   

            // Each Guid becomes its own TaskShadowKey element, whose text Guid.TryParse accepts
            // when the criteria is read back.
            if(criteria.TaskShadowKeys != null && criteria.TaskShadowKeys.Count() > 0)
            {
                XElement taskShadowKeysXml = new XElement("TaskShadowKeys");
                foreach(System.Guid taskShadowKey in criteria.TaskShadowKeys)
                {
                    XElement taskShadowKeyXml = new XElement("TaskShadowKey");
                    taskShadowKeyXml.SetValue(taskShadowKey);
                    taskShadowKeysXml.Add(taskShadowKeyXml);
                }
                criteriaXml.Add(taskShadowKeysXml);
            }


            // The matches are written through their Properties with string.Empty, mirroring the
            // PropertyCollection built when reading.
            if (criteria.Matches != null)
            {
                criteriaXml.Add(criteria.Matches.Properties.CreateXml(string.Empty));
            }


        }
    }
}
