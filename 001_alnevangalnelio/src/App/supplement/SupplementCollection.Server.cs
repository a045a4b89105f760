/*
 * Wraps the Supplement properties of an App. It lists the source tables of dynamic supplements,
 * builds persisting assigners limited to decorators, and converts the collection to and from XML
 * through PropertyCollectionLoader using the loader's LoadCache.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.property;
using System.Xml.Linq;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.app.supplement
{
    public class SupplementCollection : PropertiesWrapper<Supplement>
    {
        public SupplementCollection(PropertyCollection properties) : base(properties)
        {
        }

        public Dictionary<string, PropertyAssigner> CreatePersistingAssigners(User user, Relation relation, RelationshipCriteria criteria, XElement xml, PersistMode mode)
        {
            // Fixes the modifier to DecoratorsOnly and passes the remaining trailing arguments as
            // constants.
            return Properties.CreateAssigners(user, relation, criteria, xml, mode, PropertyModifier.DecoratorsOnly, null, null, false, false);
        }

        public List<string> GetDynamicTableNames()
        {
            
            return GetDynamicTableNames(null);
        }

        /// <summary>
        /// Collects SourceTable for every dynamic supplement. When getSourceTable is non-null, only
        /// supplements whose SourceTable equals it under case-sensitive ordinal string comparison
        /// are kept. Duplicates are kept: with dynamic supplements on "T1" and "T1" and a
        /// non-dynamic one on "T2", no filter gives ["T1","T1"] and "T2" gives an empty list.
        /// </summary>
        public List<string> GetDynamicTableNames(String getSourceTable)
        {
            List<string> tableNames = new List<string>();
            foreach (Supplement supplement in Properties)
            {
                if (supplement.IsDynamic)
                {
                    if (getSourceTable != null)
                    { 
                        if(getSourceTable == supplement.SourceTable)
                             tableNames.Add(supplement.SourceTable); 
                    }       
                    else
                        tableNames.Add( supplement.SourceTable);                
                }
                    
            }
            return tableNames;
        }
        
    }

    public class SupplementCollectionLoader : LoaderBase<SupplementCollection>
    {
        public SupplementCollectionLoader() : base("Supplements", "") { }
        public SupplementCollectionLoader(XName elementName, String parentXmlName) : base(elementName, parentXmlName) { }

        protected override void createFromXml(XElement parentXml, SupplementCollection properties)
        {
			// Replaces Properties as a whole rather than merging into it.
			properties.Properties = new PropertyCollectionLoader().CreateFromXml(parentXml, LoadCache);
        }

        protected override void createXml(SupplementCollection properties, XElement parentXml)
        {
            System.Xml.Linq.XElement p = properties.Properties.CreateXml();
            parentXml.Add(p);
        }
    }
}
