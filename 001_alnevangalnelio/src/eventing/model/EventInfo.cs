/*
 * Defines the event payload types. Every event has a correlation id, and trace events add a
 * duration, time and error. The directive, condition and command events add variables and an
 * entity snapshot. That snapshot travels as a packed string and is unpacked through Propertied
 * into EntityData only when first read.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;

using Newtonsoft.Json;

using System;
using System.Linq;

namespace alnevan.galnelio.eventing.model
{
	public abstract class EventInfo
	{
		#region Properties 
		#region Correlation

		public long CorrelationId { get; set; }

		#endregion
		#endregion
	}

	public abstract class EventTraceInfo : EventInfo
	{
		#region Properties 
		#region Trace

		public long Duration { get; set; }
		public DateTime Time { get; set; }
		public string Error { get; set; }

		#endregion
		#endregion
	}

	public sealed class VariableInfo
	{
		#region Properties 
		#region Variable

		public string Name { get; set; }
		public string Value { get; set; }

		#endregion
		#endregion
	}

	public abstract class EntityVariablesInfo : EventTraceInfo
	{
		#region Properties 
		#region Context

		public string PackedEntityData { get; set; }
		private EntityData _entityData;

		/// <summary>
		/// JsonIgnore leaves only PackedEntityData in the serialized form.
		/// </summary>
		[JsonIgnore]
		public EntityData EntityData
		{
			get
			{
				// Returns the cached value, or null when nothing is packed; otherwise it unpacks
				// once and caches the first EntityData stored under Strings and Pack, or null if
				// there is none.
				if ((_entityData != null) || (PackedEntityData == null))
				{
					return _entityData;
				}

				var propertied = new Propertied("CurrentPackedEntity") { Definition = PackedEntityData };
				_entityData = propertied.Properties.EntityDatas("Strings", "Pack").FirstOrDefault();

				return _entityData;
			}
			set
			{
				_entityData = value;
				// Setting keeps the packed string in step: null clears it, and any other value is
				// packed into a new Propertied definition.
				if (value == null)
				{
					PackedEntityData = null;
				}
				else
				{
					var propertied = new Propertied("CurrentPackedEntity");
					propertied.Properties.EntityDatas("Strings", "Pack", new[] { value });
					PackedEntityData = propertied.Definition;
				}
			}
		}

		public VariableInfo[] Variables { get; set; }

		#endregion
		#endregion
	}

	public sealed class DirectiveInfo : EntityVariablesInfo
	{
		#region Properties 
		#region Directive
		
		public string Name { get; set; }
		public string Type { get; set; }
		
		#endregion
		#endregion
	}

	public sealed class ConditionInfo : EntityVariablesInfo
	{
		#region Properties 
		#region Condition

		public string Type { get; set; }
		public bool Result { get; set; }

		#endregion
		#endregion
	}

	public sealed class CommandInfo : EntityVariablesInfo
	{
		#region Properties 
		#region Command

		public string Name { get; set; }

		#endregion
		#endregion
	}

	public sealed class BeginEventInfo : EventInfo
	{ }
}
