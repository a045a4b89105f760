/*
 * Converts a data-layer DataSource into a hub Query. It copies the name and the where condition,
 * then maps the partition scope. It gathers the selected attribute paths as data explicits, takes
 * the entity definition from the first From entry and copies the sort list. resolveDataExplicits
 * walks the select tree recursively and adds to one shared set, so repeated paths collapse. A null
 * source yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.query.sort;

namespace alnevan.galnelio.hub.query
{
    public static class LegacyExtensions
    {
        public static Query ToQuery(this DataSource dataSource, bool translateDataFunctions = true)
        {
            if (dataSource == null)
            {
                return null;
            }
            var query=new Query()
                .Name(dataSource.Name)
                .Condition(dataSource.Where.ToCondition(true,true));

            // SubPartition maps to the hub's Partition scope, and any other value leaves the
            // query's partition untouched.
            switch (dataSource.PartitionScope)
            {
                case alnevan.galnelio.data.PartitionScope.Domain:
                    query.Partition().Scope(global::alnevan.galnelio.hub.query.PartitionScope.Domain);
                    break;

                case alnevan.galnelio.data.PartitionScope.DomainPartition:
                    query.Partition().Scope(global::alnevan.galnelio.hub.query.PartitionScope.DomainPartition);
                    break;

                case alnevan.galnelio.data.PartitionScope.SubPartition:
                    query.Partition().Scope(global::alnevan.galnelio.hub.query.PartitionScope.Partition);
                    break;
            }

            // This runs after the switch, so the All child mode replaces whatever scope the switch
            // set with Any.
            if (dataSource.ChildPartitionMode == DataSourceChildPartitionMode.All)
            {
                query.Partition().Scope(global::alnevan.galnelio.hub.query.PartitionScope.Any);
            }

            // A HashSet drops duplicates, such as when two selects under the same entity each add
            // that entity's path.
            var selects = new HashSet<string>();
            foreach (var attribute in dataSource.Select)
            {
                resolveDataExplicits(attribute, null, selects,translateDataFunctions);
            }
            query.DataExplicits(selects);

            // Only the first From entry is used, and with no entries no entity definition is set.
            var from = dataSource.From.FirstOrDefault();
            if (from != null)
            {
                var entityDef = from.EntityDef;
                // A trailing star marks lineal mode, so "Account*" becomes the entity definition
                // "Account" with EntityDefMode.Lineal.
                if (entityDef?.EndsWith("*") == true)
                {
                    entityDef = entityDef.Substring(0, entityDef.Length - 1);
                    query.EntityDefMode(global::alnevan.galnelio.hub.query.EntityDefMode.Lineal);
                }

                query.EntityDef(entityDef);
            }

            foreach (var dsSort in dataSource.Sort)
            {
                query.Sort(new alnevan.galnelio.hub.query.sort.Sort(dsSort.FieldName.FromDataSourcePath(), dsSort.Direction == alnevan.galnelio.data.Sort.SortOrder.Ascending ? alnevan.galnelio.hub.query.sort.SortDirection.Ascending : alnevan.galnelio.hub.query.sort.SortDirection.Descending));
            }

            return query;
        }

        /// <summary>
        /// Adds to explicits the paths the query must load for one select node, joining the parent
        /// path and the node's own name with a dot.
        /// </summary>
        private static void resolveDataExplicits(alnevan.galnelio.data.Select attribute, String parentPath, ICollection<String> explicits,bool translateDataFunctions)
        {
            var attributeName = attribute.Name.FromDataSourcePath();
            var path = string.IsNullOrEmpty(parentPath) ? attributeName : parentPath + "." + attributeName;

            // When translation is on, a select with a data function is treated as a leaf: its path
            // is added and its sub-attributes are never visited.
            if (!string.IsNullOrEmpty(attribute.DataFunction) && translateDataFunctions)
            {
                explicits.Add(path);
                return;
            }

            // An entity-typed select adds its own path and then recurses, so select A with child B
            // yields "A" and "A.B".
            if (attribute.DataType == EntityAttributeDataType.Entity)
            {
                explicits.Add(path);
                foreach (var sub in attribute.Attributes)
                {
                    resolveDataExplicits(sub, path,explicits,translateDataFunctions);
                }
            }
            else if (attributeName.Contains("."))
            {
                // A dotted name on a non-entity select keeps only its owning entity path, so name
                // "A.b" under parent "P" adds "P.A". A plain non-entity field adds nothing.
                String entityPath = path.Substring(0, path.LastIndexOf("."));
                explicits.Add(entityPath);
            }
        }
    }
}
