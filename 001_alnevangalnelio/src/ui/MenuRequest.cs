/*
 * Describes one menu request whose values live in the inherited property collection, keyed by the
 * names in the nested Names class, rather than in fields. MenuController either gathers these into
 * MenuRequests for Menu.GetAll, which serializes the properties, or reads them one by one for
 * Menu.Get. Constructors either start a new collection under a fixed name or wrap an existing one.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.ui
{
	public class MenuRequest : Propertied
	{
		private static class Names
		{
			/// <summary>
			/// The collection name for a single request is the plural string "MenuRequests", the
			/// same name MenuController gives the whole batch.
			/// </summary>
			public const string MenuRequest               = "MenuRequests";
			public const string PartitionId               = "PartitionId";
			public const string MenuName                  = "MenuName";
			public const string WorkflowName              = "WorkflowName";
			public const string EntityActionListName      = "EntityActionListName";
			public const string EntityDefName             = "EntityDefName";
			public const string EntityId                  = "EntityId";
			public const string DomainKey                 = "DomainKey";
			public const string CorrelationId             = "CorrelationId";
		}

        public long PartitionId
		{
			// Returns 0 when no PartitionId property is stored, so an unset id and an explicit 0
			// read the same. EntityId behaves the same way.
			get { return Properties.LongOrDefault( Names.PartitionId, 0 ).Value; }
			set { Properties.Long( Names.PartitionId, value ); }
		}

		public string MenuName
		{
			get { return Properties.String( Names.MenuName ); }
			set { Properties.String( Names.MenuName, value ); }
		}

		public string WorkflowName
		{
			get { return Properties.String( Names.WorkflowName ); }
			set { Properties.String( Names.WorkflowName, value ); }
		}

		public string EntityActionListName
		{
			get { return Properties.String( Names.EntityActionListName ); }
			set { Properties.String( Names.EntityActionListName, value ); }
		}

		public string EntityDefName
		{
			get { return Properties.String( Names.EntityDefName ); }
			set { Properties.String( Names.EntityDefName, value ); }
		}

		public long EntityId
		{
			get { return Properties.LongOrDefault( Names.EntityId, 0 ).Value; }
			set { Properties.Long( Names.EntityId, value ); }
		}

		public string DomainKey
		{
			get { return Properties.String( Names.DomainKey ); }
			set { Properties.String( Names.DomainKey, value ); }
		}

		public Guid CorrelationId 
		{
			// Returns Guid.Empty when the property is absent.
			get { return Properties.GuidOrDefault( Names.CorrelationId, Guid.Empty ).Value; }
			set { Properties.Guid( Names.CorrelationId, value ); }
		}

		public MenuRequest() : base( Names.MenuRequest )
		{
			this.CorrelationId = Guid.Empty;
		}

		/// <summary>
		/// Wraps an existing property collection, such as the one MenuRequests' factory passes in,
		/// without setting any defaults.
		/// </summary>
		public MenuRequest( PropertyCollection properties ) : base( properties )
		{
		}

        /// <summary>
        /// Here partitionId is stored along with the menu name.
        /// </summary>
        public MenuRequest(long partitionId, string menuName) : base(Names.MenuRequest)
		{
			this.PartitionId = partitionId;
			this.MenuName = menuName;
			this.CorrelationId = Guid.Empty;
		}

        /// <summary>
        /// Sets all seven request values plus CorrelationId. These seven are the full set that
        /// GetMenu sends as separate parameters.
        /// </summary>
        public MenuRequest(long partitionId, string menuName, string workflowName, string entityActionListName,
			string entityDefName, long entityId, string domainKey ) : base( Names.MenuRequest )
		{
			this.PartitionId =partitionId;
			this.WorkflowName = workflowName;
			this.EntityActionListName = entityActionListName;
			this.MenuName = menuName;
			this.EntityId = entityId;
			this.EntityDefName = entityDefName;
			this.DomainKey = domainKey;
			this.CorrelationId = Guid.Empty;
		}
	}
}
