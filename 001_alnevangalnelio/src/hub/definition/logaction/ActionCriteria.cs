/*
 * Criteria settings attached to a log action, kept as named entries in the property collection of
 * the Propertied base under the name "Criteria". Getters read those entries, and setters write
 * them and return the same instance so calls can be chained. LogAction keeps one of these under
 * its own Criteria key.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.logaction
{
    [Bindable(true)]
    public class ActionCriteria : Propertied
    {
        /// <summary>
        /// Reads the flag with false given as the default, so a collection without the entry reads
        /// as false.
        /// </summary>
        [Bindable(true)]
        public bool RequireUniquePathValues()
        {
            return Properties.BoolOrDefault(Names.RequireUniquePathValues, false).Value;
        }

        public ActionCriteria RequireUniquePathValues(bool requiresUniqueValue)
        {
            Properties.Bool(Names.RequireUniquePathValues, requiresUniqueValue);
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string ValuePath()
        {
            return Properties.String(Names.ValuePath);
        }

        public ActionCriteria RequireUniquePathValues(string valuePath)
        {
            Properties.String(Names.ValuePath, valuePath);
            return this;
        }

        private static class Names
        {
            public const string Criteria = "Criteria";
            public const string RequireUniquePathValues = "RequireUniquePathValues";
            public const string ValuePath = "ValuePath";
        }

        public ActionCriteria() : base(Names.Criteria)
        {
        }

        public ActionCriteria(PropertyCollection properties) : base(properties)
        {
        }
    }
}
