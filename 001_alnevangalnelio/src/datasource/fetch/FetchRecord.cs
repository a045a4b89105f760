/*
 * Builds a JSON-ready record from a run entity. It either copies the entity's extended attributes
 * as they are, or walks its attributes and turns child entities (recursively), object values and
 * files into JSON tokens. It then always sets "id" and adds "entityDef" and "hubPath" only when
 * the fetch request asks for them.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq;

namespace alnevan.galnelio.datasource.fetch
{
    public class FetchRecord
    {
        /// <summary>
        /// As Newtonsoft extension data, each entry is written as a top-level property of the
        /// record rather than under an "attributes" key.
        /// </summary>
        [JsonExtensionData]
        public FetchRecordAttributeDictionary attributes { get; set; } = null!;

        public FetchRecord()
        {
        }

        public FetchRecord(FetchRequest fetchRequest, kpi.domain.apps.activities.runEntity runEntity, bool useExtendedAttributes)
        {
            if (useExtendedAttributes)
            {
                // The extended attributes are copied into a new dictionary, and the code assumes
                // they are not null.
                attributes = new FetchRecordAttributeDictionary(runEntity.extendedAttributes!);
            }
            else
            {
                attributes = new FetchRecordAttributeDictionary();
                if (runEntity.attributes != null)
                {
                    foreach (kpi.domain.apps.activities.runEntityAttribute entityAttr in runEntity.attributes)
                    {
                        string attributeName = entityAttr.name;

                        // Child entities take precedence over objectValue, and objectValue over
                        // file. An empty entity list or an attribute with none of these adds no
                        // key.
                        if (entityAttr.entities != null)
                        {
                            if (entityAttr.entities.Count > 0)
                            {
                                // One-to-one attributes keep only the first child as a single
                                // object; any other cardinality produces an array of child
                                // records.
                                if (entityAttr.Cardinality == entity.Cardinality.OneToOne)
                                {
                                    // Children are always built from their plain attributes, but
                                    // the request flags for entityDef and hubPath still apply to
                                    // them.
                                    FetchRecord childRecord = new FetchRecord(fetchRequest, entityAttr.entities[0], useExtendedAttributes: false);
                                    attributes[attributeName] = JToken.FromObject(childRecord);
                                }
                                else
                                {                                    
                                    FetchRecord[] childRecords = entityAttr.entities.Select(e => new FetchRecord(fetchRequest, e, useExtendedAttributes: false)).ToArray();
                                    attributes[attributeName] = JToken.FromObject(childRecords);
                                }
                            }
                        }
                        else if (entityAttr.objectValue != null)
                        {
                            attributes[attributeName] = JToken.FromObject(entityAttr.objectValue!);
                        }
                        else if (entityAttr.file != null)
                        {
                            attributes[attributeName] = JToken.FromObject(entityAttr.file);
                        }
                    }
                }
            }

            // Set after the attribute loop, so it overwrites any attribute that is also named
            // "id".
            attributes["id"] = JToken.FromObject(runEntity.id);

            if (fetchRequest.includeEntityDef)
            {
                attributes["entityDef"] = JToken.FromObject(runEntity.entityDef);
            }

            // hubPath is written only when requested and non-empty, so null and "" both leave the
            // key out.
            if (fetchRequest.includeHubPath && !string.IsNullOrEmpty(runEntity.hubPath))
            {
                attributes["hubPath"] = JToken.FromObject(runEntity.hubPath!);
            }
        }
    }
}
