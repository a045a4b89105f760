/*
 * Name/value parameter set for a hub event, kept entirely in its property collection. It has typed
 * accessors for known keys (app, view, partitions, flags) and generic String, Boolean, Long and
 * Propertied accessors for arbitrary names. An entity-flow instance is stored as XML text in the
 * properties and parsed back lazily through the EntityFlowInstanceLoader that each constructor
 * creates. Setters return this for chaining.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.entityflow;
using alnevan.galnelio.entityflow.loader;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub
{
    public class HubContextParameters : Propertied
    {
        /// <summary>
        /// Keys in the property collection; IsEntityFlow is written as a literal instead.
        /// </summary>
        protected static class Names
        {
            public const string ContextParameters = "ContextParameters";
            public const string IsEntityFlowSave = "IsEntityFlowSave";
            public const string EntityFlowInstance = "EntityFlowInstance";
            public const string PartitionId = "PartitionId";
            public const string ContextDomainPartitionId = "ContextDomainPartitionId";
            public const string ViewName = "ViewName";
            public const string AppName = "AppName";
            public const string IsHostedPartition = "IsHostedPartition";
        }

        /// <summary>
        /// Cache of the parsed entity flow, filled by the setter or on the first read of the stored
        /// XML.
        /// </summary>
        private EntityFlowInstance _entityFlowInstance;
        /// <summary>
        /// Converts between EntityFlowInstance and XElement in both directions.
        /// </summary>
        private EntityFlowInstanceLoader _entityFlowInstanceLoader;

        public string AppName()
        {
            return Properties.String(Names.AppName);
        }

        public HubContextParameters AppName(string appName)
        {
            Properties.String(Names.AppName, appName);
            return this;
        }

        public string ViewName()
        {
            return Properties.String(Names.ViewName);
        }

        public HubContextParameters ViewName(string viewName)
        {
            Properties.String(Names.ViewName, viewName);
            return this;
        }

        public long? PartitionId()
        {
            return Properties.LongOrDefault(Names.PartitionId);
        }

        public HubContextParameters PartitionId(long? partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);
            return this;
        }

        /// <summary>
        /// Comparing with true turns the nullable result into a plain bool; an absent key reads as
        /// false.
        /// </summary>
        public bool IsHostedPartition()
        {
            return Properties.BoolOrDefault(Names.IsHostedPartition, false) == true;
        }

        public HubContextParameters IsHostedPartition(bool isHostedPartition)
        {
            Properties.Bool(Names.IsHostedPartition, isHostedPartition);
            return this;
        }

        public long? ContextDomainPartitionId()
        {
            return Properties.LongOrDefault(Names.ContextDomainPartitionId);
        }

        public HubContextParameters ContextDomainPartitionId(long? partitionId)
        {
            Properties.Long(Names.ContextDomainPartitionId, partitionId);
            return this;
        }


        public bool IsEntityFlowSave()
        {
            return Properties.BoolOrDefault(Names.IsEntityFlowSave, false) == true;
        }

        public HubContextParameters IsEntityFlowSave(bool isEntityFlowSave)
        {
            Properties.Bool(Names.IsEntityFlowSave, isEntityFlowSave);
            return this;
        }

        public bool IsEntityFlow()
        {
            return Properties.BoolOrDefault("IsEntityFlow", false) == true;
        }

        public HubContextParameters IsEntityFlow(bool isEntityFlow)
        {
            Properties.Bool("IsEntityFlow", isEntityFlow);
            return this;
        }

        /// <summary>
        /// Parses the stored XML only while nothing is cached. After that, changing the raw string
        /// through String(name, value) does not change what this returns. Returns null when no XML
        /// is stored.
        /// </summary>
        public EntityFlowInstance EntityFlowInstance()
        {
            if (_entityFlowInstance == null && !string.IsNullOrEmpty(Properties.String(Names.EntityFlowInstance)))
            {
                _entityFlowInstance = _entityFlowInstanceLoader.CreateFromXml(XElement.Parse(Properties.String(Names.EntityFlowInstance)));
            }
            return _entityFlowInstance;
        }

        /// <summary>
        /// Stores the object and its XML text, so the instance survives serialization of the
        /// properties.
        /// </summary>
        public HubContextParameters EntityFlowInstance(EntityFlowInstance entityFlowInstance)
        {
            _entityFlowInstance = entityFlowInstance;
            Properties.String(Names.EntityFlowInstance, _entityFlowInstanceLoader.CreateXml(entityFlowInstance).ToString());
            return this;
        }

        /// <summary>
        /// True if the name holds a string value or a nested property collection.
        /// </summary>
        public bool HasParameter(string name)
        {
            return (String(name) != null || Properties.Properties(name) != null);
        }

        public string String(string name)
        {
            return Properties.String(name);
        }

        public HubContextParameters String(string name, string value)
        {
            Properties.String(name, value);
            return this;
        }

        /// <summary>
        /// Reads without a default; BooleanOrDefault supplies one for an absent key.
        /// </summary>
        public bool Boolean(string name)
        {
            return Properties.Bool(name);
        }

        public bool BooleanOrDefault(string name, bool defaultValue)
        {
            return Properties.BoolOrDefault(name, defaultValue).Value;
        }

        public HubContextParameters Boolean(string name, bool value)
        {
            Properties.Bool(name, value);
            return this;
        }

       

        public long Long(string name)
        {
            return Properties.Long(name);
        }

        /// <summary>
        /// DefaultValue is the fallback for an absent key, and .Value unwraps the nullable result.
        /// </summary>
        public long LongOrDefault(string name, long DefaultValue)
        {
            return Properties.LongOrDefault(name, DefaultValue).Value;
        }

        public HubContextParameters Long(string name, long? value)
        {
            Properties.Long(name, value);
            return this;
        }

        /// <summary>
        /// Reads the nested collection under name as a typed collection of T.
        /// </summary>
        public PropertiedCollection<T> Propertied<T>(string name) where T : IPropertied
        {
            return Properties.Propertied<T>(name);
        }

        public HubContextParameters Propertied(string name, PropertyCollection properties)
        {
            Properties.Properties(name, properties);
            return this;
        }


        /// <summary>
        /// Every constructor creates the loader that the EntityFlowInstance accessors depend on.
        /// </summary>
        public HubContextParameters()
            : base(Names.ContextParameters)
        {
            _entityFlowInstanceLoader = new EntityFlowInstanceLoader();
        }

        public HubContextParameters(string name)
            : base(name)
        {
            _entityFlowInstanceLoader = new EntityFlowInstanceLoader();
        }

        /// <summary>
        /// Wraps an existing property collection, such as one stored under HubEvent's
        /// ContextParameters key.
        /// </summary>
        public HubContextParameters(PropertyCollection properties)
            : base(properties)
        {
            _entityFlowInstanceLoader = new EntityFlowInstanceLoader();
        }

    }
}
