/*
 * Starting point for a marker filter, holding an optional marker id and an optional date time
 * under fixed keys. Getters return null when a value is absent, and setters return the instance
 * for chaining.
 */
using System;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query
{
    public class QueryFrom : Propertied
    {
        private static class Names
        {
            public const string QueryFrom = "QueryFrom";
            public const string MarkerId = "MarkerId";
            public const string DateTime = "DateTime";
        }

        public long? MarkerId()
        {
            return Properties.LongOrDefault(QueryFrom.Names.MarkerId);
        }

        public QueryFrom MarkerId(long number)
        {
            Properties.Long(QueryFrom.Names.MarkerId, number);
            return this;
        }

        public DateTime? DateTime()
        {
            return Properties.DateTimeOrDefault(QueryFrom.Names.DateTime);
        }

        public QueryFrom DateTime(DateTime dt)
        {
            Properties.DateTime(QueryFrom.Names.DateTime, dt);
            return this;
        }

        /// <summary>
        /// The parameterless constructor roots a new collection as QueryFrom; the other constructor
        /// wraps existing properties.
        /// </summary>
        public QueryFrom() : base(QueryFrom.Names.QueryFrom)
        {

        }

        public QueryFrom(PropertyCollection properties) : base(properties)
        {
            
        }
    }
}
