/*
 * Inner node of a data source schema tree; Nodes holds its child attributes or objects and stays
 * null until assigned.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.datasource.schema
{
    public sealed class DataSourceSchemaObject : DataSourceSchemaNode
    {
        public bool IsOneToOne { get; set; } // Object
        public string? LinkedEntityDef { get; set; } // Object
        public List<DataSourceSchemaNode> Nodes { get; set; }
    }
}
