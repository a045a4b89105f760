/*
 * Dictionary of entity schemas keyed by string, adding nothing to Dictionary.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.datasource.schema
{
    public class EntitySchemaCollection : Dictionary<string, EntitySchema>
    {
    }
}
