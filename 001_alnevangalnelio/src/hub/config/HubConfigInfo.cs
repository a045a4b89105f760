/*
 * Holds a hub's configuration state: the active and inherited definition names, the configured
 * partition id, the names of enabled definitions and the list of available definitions. Scalar
 * values live directly in the property collection. Available definitions are an item collection
 * kept in a nested AvailableDefinitions block and cached in a field. onPropertiesSet restores that
 * field when the info is rebuilt from stored properties, as GetConfigEvent does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.hub.config;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.config
{
	public class HubConfigInfo : Propertied
	{
        #region Properties

	    public string ActiveDefinitionName()
	    {
	        return Properties.String(Names.ActiveDefinitionName);
	    }
		
	    public HubConfigInfo ActiveDefinitionName(string activeDefinitionName)
	    {
	        Properties.String(Names.ActiveDefinitionName, activeDefinitionName);
	        return this;
	    }
		
		public string InheritedDefinitionName()
	    {
	        return Properties.String(Names.InheritedDefinitionName);
	    }
		
	    public HubConfigInfo InheritedDefinitionName(string inheritedDefinitionName)
	    {
	        Properties.String(Names.InheritedDefinitionName, inheritedDefinitionName);
	        return this;
	    }

	    public long? ConfiguredPartitionId()
	    {
	        return Properties.LongOrDefault(Names.ConfiguredPartitionId);
	    }
		
	    public HubConfigInfo ConfiguredPartitionId(long? configuredPartitionId)
	    {
	        Properties.Long(Names.ConfiguredPartitionId, configuredPartitionId);
	        return this;
	    }

	    HubConfigDefinitionItemCollection _availableDefinitions;
	    public IEnumerable<HubConfigDefinitionItem> AvailableDefinitions()
	    {
	        // With no definitions added or loaded the field is null, so an empty sequence is
	        // returned instead.
	        IEnumerable<HubConfigDefinitionItem> result = _availableDefinitions;
	        return result ?? Enumerable.Empty<HubConfigDefinitionItem>();
	    }
		
	    public HubConfigInfo AvailableDefinition(HubConfigDefinitionItem item)
	    {
	        // Created on the first add inside a new block; the literal here must equal
	        // Names.AvailableDefinitions, which is the key onPropertiesSet reads back.
	        if (_availableDefinitions == null)
	            _availableDefinitions = new HubConfigDefinitionItemCollection(Properties.New("AvailableDefinitions"));
	        _availableDefinitions.Add(item);
	        return this;
	    }

		public IEnumerable<string> EnabledDefinitions()
		{
			return Properties.Strings(Names.EnabledDefinitions, false);
		}

		public HubConfigInfo EnabledDefinitions(IEnumerable<string> enabledDefinitions)
		{
			Properties.Strings(Names.EnabledDefinitions, enabledDefinitions, false);
			return this;
		}

		#endregion

		/// <summary>
		/// Public so that other code can address the same property keys; HubConfig equals the name
		/// passed to the base constructor.
		/// </summary>
		public static class Names
        {
            public const string HubConfig = "HubConfigInfo";
            public const string ActiveDefinitionName = "ActiveDefinitionName";
            public const string AvailableDefinitions = "AvailableDefinitions";
            public const string EnabledDefinitions = "EnabledDefinitions";
            public const string ConfiguredPartitionId = "ConfiguredPartitionId";
	        public const string InheritedDefinitionName = "InheritedDefinitionName";
        }

        public HubConfigInfo() : base("HubConfigInfo")
        {
        }

        public HubConfigInfo(PropertyCollection properties) : base(properties)
        {
        }
        
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            
            // Only the available definitions need rebuilding, because the other values are read
            // from Properties on every call.
            var availableDefinitions = Properties.Properties(Names.AvailableDefinitions);
            if (availableDefinitions != null)
                _availableDefinitions = new HubConfigDefinitionItemCollection(availableDefinitions);
        }
	}
}
