/*
 * Merges the parameters of every DataStoreDataSource in a sequence into one list keyed by name,
 * and reports clashes through an out flag. OfType skips every other data source kind.
 */
using alnevan.galnelio.datasource.parameter;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.datasource
{
    public class DataSourceHelper
    {
        /// <summary>
        /// The output keeps first-seen order. Example: A has Text "City" allowing null and B has
        /// Text "City" not allowing null, giving one "City" with AllowNull false. If B's "City"
        /// were Integer, conflictFound turns true and A's entry stays as it was.
        /// </summary>
        public static IEnumerable<DataStoreParameter> GetDataSourcesParameters(IEnumerable<DataSourceBase> dataSources, out bool conflictFound)
        {
            List<DataStoreParameter> parameters = new();
            conflictFound = false;

            foreach (DataStoreDataSource dataStoreDataSource in dataSources.OfType<DataStoreDataSource>())
            {
                foreach (DataStoreParameter parameter in dataStoreDataSource.Parameters())
                {
                    // Linear search with string ==, so names match case-sensitively and two null
                    // names count as equal.
                    DataStoreParameter? existing = parameters.FirstOrDefault(p => p.Name() == parameter.Name());
                    if (existing != null)
                    {
                        // Exact runtime types must match, which is what makes the casts below
                        // hold.
                        if (existing.GetType() != parameter.GetType())
                        {
                            conflictFound = true;
                            continue;
                        }

                        if (parameter is EntityDataStoreParameter entityParameter)
                        {
                            EntityDataStoreParameter existingEntity = (EntityDataStoreParameter)existing;
                            if (entityParameter.EntityDef() != existingEntity.EntityDef() || entityParameter.AllowMultiple() != existingEntity.AllowMultiple())
                            {
                                conflictFound = true;
                                continue;
                            }
                        }
                        else if (parameter is LookupDataStoreParameter lookupParameter)
                        {
                            LookupDataStoreParameter existingLookup = (LookupDataStoreParameter)existing;
                            if (lookupParameter.LookupList() != existingLookup.LookupList() || lookupParameter.AllowMultiple() != existingLookup.AllowMultiple())
                            {
                                conflictFound = true;
                                continue;
                            }
                        }

                        // A source that forbids null makes the merged parameter forbid null; a
                        // clash skipped by continue never reaches here.
                        if (!parameter.AllowNull())
                        {
                            existing.AllowNull(false);
                        }
                    }
                    else
                    {
                        // The first occurrence is added as a new object built from a Clone of its
                        // properties, so AllowNull(false) above writes to this new object.
                        parameters.Add(DataStoreParameter.Create(parameter.Properties.Clone()));
                    }
                }
            }

            return parameters;
        }
    }
}
