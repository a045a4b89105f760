/*
 * Holds a hub's flow state as named values in the property collection it inherits from Propertied.
 * The getters read and the setters write under the keys in the nested Names class, and each setter
 * returns this so calls can be chained. The step event is also kept as a cached wrapper object.
 * onPropertiesSet rebuilds that wrapper from its nested properties, and the StepEvent setter
 * replaces both the stored properties and the cache together.
 */
using System;
using System.Linq;
using alnevan.galnelio.hub.definition.activity;
using alnevan.galnelio.hub.data;
using alnevan.galnelio.hub.step;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.hub
{
	public class HubFlowState : Propertied
	{
		#region Construction

		public HubFlowState() :
			base( Names.HubFlowState )
		{}

		public HubFlowState( PropertyCollection properties ) :
			base( properties )
		{}

		#endregion

		// from Propertied
		protected override void onPropertiesSet()
		{
			// The base hook runs first, so its own setup is done before the step event wrapper is
			// read from Properties.
			base.onPropertiesSet();

			PropertyCollection stepEventProperties = Properties.Properties( Names.StepEvent );
			// When no StepEvent section is stored, _stepEvent is left as it was rather than reset
			// to null.
			if ( stepEventProperties != null )
				_stepEvent = new StepEvent( stepEventProperties );
		}

		public StepEvent StepEvent()
		{
			return _stepEvent;
		}

		public HubFlowState StepEvent( StepEvent stepEvent )
		{
			// stepEvent must not be null because its Properties are read. The nested properties
			// are stored before the cache is updated, so the stored properties and _stepEvent hold
			// the same object.
			Properties.Properties( Names.StepEvent, stepEvent.Properties );
			_stepEvent = stepEvent;
			return this;
		}

		public string TargetAppName()
		{
			return Properties.String( Names.TargetAppName );
		}

		public HubFlowState TargetAppName( string targetAppName )
		{
			Properties.String( Names.TargetAppName, targetAppName );
			return this;
		}

		public long TargetPartitionId()
		{
			return Properties.Long( Names.TargetPartitionId );
		}

		public HubFlowState TargetPartitionId( long targetPartitionId )
		{
			Properties.Long( Names.TargetPartitionId, targetPartitionId );
			return this;
		}

		public EntityData[] TargetEntityDatas()
		{
			// Both key names go to EntityDatas, and the setter below passes the same pair, so
			// reads and writes use matching keys.
			return Properties.EntityDatas( Names.TargetEntityDataStrings, Names.TargetEntityDataPack );
		}

		public HubFlowState TargetEntityDatas( EntityData[] entityDatas )
		{
			Properties.EntityDatas( Names.TargetEntityDataStrings, Names.TargetEntityDataPack, entityDatas );
			return this;
		}

		#region Property names

		private static class Names
		{
			public const string HubFlowState              = "HubFlowState";
			public const string TargetAppName             = "TargetAppName";
			public const string TargetPartitionId         = "TargetPartitionId";
			public const string TargetEntityDataStrings   = "TargetEntityDataStrings";
			public const string TargetEntityDataPack      = "TargetEntityDataPack";
			public const string StepEvent                 = "StepEvent";
		}


		#endregion

		/// <summary>
		/// Cached wrapper over the StepEvent section. It stays null until onPropertiesSet finds
		/// that section or the setter is called.
		/// </summary>
		private StepEvent _stepEvent;
	}
}
