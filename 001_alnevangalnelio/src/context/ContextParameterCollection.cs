/*
 * Extends a parameter collection with the context a call runs in: app and view names, partition
 * ids, a hosted flag and an optional entity flow instance. It can be built from existing
 * parameters or converted implicitly from HubContextParameters.
 */
using System.Collections.Generic;
using alnevan.galnelio.entityflow;
using alnevan.galnelio.parameter;
using alnevan.galnelio.hub;


namespace alnevan.galnelio.context
{
	public class ContextParameterCollection : ParameterCollection
	{
		public string AppName { get; set; }
		public string ViewName { get; set; }
		public long DomainPartitionId { get; set; }
		public long PartitionId { get; set; }
		public bool IsHostedPartition { get; set; }
		public EntityFlowInstance EntityFlowInstance { get; set; }

		public bool HasContext
		{
			get
			{
				// IsHostedPartition is not checked, so a collection with only that flag set
				// reports no context, while a single parameter or a non-empty AppName is enough to
				// report one.
				return Count > 0 || ! string.IsNullOrEmpty(AppName) || ! string.IsNullOrEmpty(ViewName) || EntityFlowInstance != null || DomainPartitionId > 0 || PartitionId > 0;
			}
		}

		public ContextParameterCollection() {}

		/// <summary>
		/// The cast selects the IEnumerable&lt;Parameter&gt; overload, so the given parameters are
		/// handed to the base collection.
		/// </summary>
		public ContextParameterCollection(ParameterCollection parameterCollection) : this(parameterCollection as IEnumerable<Parameter>) {}

		public ContextParameterCollection(IEnumerable<Parameter> parameters) : base(parameters) {}

		/// <summary>
		/// Absent partition ids become 0; the converted collection carries no parameters and no
		/// EntityFlowInstance.
		/// </summary>
		public static implicit operator ContextParameterCollection(HubContextParameters hubContextParameters)
		{
			// -----------------------------------------------------------------------------------------------------------------------------------
			return new ContextParameterCollection
			{
				AppName           = hubContextParameters.AppName(),
				ViewName          = hubContextParameters.ViewName(),
				DomainPartitionId = hubContextParameters.ContextDomainPartitionId() ?? 0L,
				PartitionId       = hubContextParameters.PartitionId() ?? 0L,
				IsHostedPartition = hubContextParameters.IsHostedPartition()
			};
		}

		public string GetAppName()
		{
			return AppName;
		}

		public string GetViewName()
		{
			return ViewName;
		}

		public long GetPartitionId()
		{
			return PartitionId;
		}

		public EntityFlowInstance GetEntityFlowInstance()
		{
			return EntityFlowInstance;
		}
	}
}
