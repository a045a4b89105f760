/*
 * Precomputes cost totals for a batch of entities, given either as plain entity data or as
 * metadata change records, and caches them so cost variables can be answered without a fresh query
 * per entity. Each constructor stores its inputs and runs optimize at once; it walks every
 * VariablesDirective, then every CostVariable, then three kinds of cost items, and each item runs
 * one query. Results go into two two-key caches keyed by a kind label and the item's cost unit
 * string. The internal getters read those caches with the same label and unit and filter by entity
 * ids, so they only see what construction stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.data.builder;
using alnevan.galnelio.data;
using alnevan.galnelio.dictionary;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.definition.variable;
using alnevan.galnelio.hub.definition.variable.cost;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.entityevents;
using alnevan.galnelio.threading;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.query.datafunction;
using alnevan.galnelio.hub.query.processor;

namespace alnevan.galnelio.hub.directive.variable
{
	/// <summary>
	/// Construction is the only place the caches are filled; after that the instance is only read,
	/// through the internal getters below.
	/// </summary>
	public class VariableDataOptimizerScope : ThreadContext<VariableDataOptimizerScope>
	{
		/// <summary>
		/// Supplies the metadata flag, query execution and active cost unit lookup; the flag
		/// decides which of the two input collections the optimize steps read.
		/// </summary>
		private IRuntimeDirectiveContext context;
		/// <summary>
		/// Set only by the first constructor; read when the context is not a metadata context.
		/// </summary>
		private IEnumerable<EntityData> entityDatas;
		/// <summary>
		/// Scanned for VariablesDirective instances; when null, optimize does nothing and every
		/// getter returns empty or null.
		/// </summary>
		private IEnumerable<Directive> directives;
		/// <summary>
		/// Set only by the second constructor; read when the context is a metadata context, so the
		/// flag must agree with the constructor used.
		/// </summary>
		private IEnumerable<EntityDataMetadata> entityMetadatas;
		/// <summary>
		/// Entity rows keyed by ("CostUnitSum", unit) or ("CostItemTotal", units string), filled by
		/// data source executions and read by the GetEntities overloads.
		/// </summary>
		private MultiKeyDictionary<string, string, Entity[]> _entitiesData = new MultiKeyDictionary<string, string, Entity[]>();
		/// <summary>
		/// EntityData rows from work breakdown item queries, keyed by ("WorkBreakdownItemTotal",
		/// units) or ("CostItemTotal", units).
		/// </summary>
		private MultiKeyDictionary<string, string, EntityData[]> _entityDatasData = new MultiKeyDictionary<string, string, EntityData[]>();

		/// <summary>
		/// Builds the scope over plain entity data; all query work runs here, before the getters
		/// can be called.
		/// </summary>
		public VariableDataOptimizerScope(IRuntimeDirectiveContext context, IEnumerable<EntityData> entityDatas, IEnumerable<Directive> directives) : base(true)
		{
			// Fields are assigned before optimize because every optimize step reads them.
			this.context = context;
			this.entityDatas = entityDatas;
			this.directives = directives;
			// Must come last: it reads context, directives and entityDatas.
			this.optimize();
		}

		/// <summary>
		/// Builds the scope over metadata change records; entityDatas stays null, so the context
		/// must report a metadata context.
		/// </summary>
		public VariableDataOptimizerScope(IRuntimeDirectiveContext context, IEnumerable<EntityDataMetadata> entityMetadatas, IEnumerable<Directive> directives) : base(true)
		{
			this.context = context;
			this.entityMetadatas = entityMetadatas;
			this.directives = directives;
			// Same ordering rule as the other constructor: optimize runs only after all three
			// fields are set.
			this.optimize();
		}

		/// <summary>
		/// Returns the cached CostUnitSum rows for this item's cost unit, narrowed to the given ids
		/// by matching Key.Id.
		/// </summary>
		internal List<Entity> GetEntities(CostUnitSumVariableItem sumVariableItem, IEnumerable<long> entityIds)
		{
			// The key must match the one optimizeCostUnitSum wrote: the label "CostUnitSum" and
			// the item's CostUnit() value.
			Entity[] entities = this._entitiesData["CostUnitSum", sumVariableItem.CostUnit()];
			// A null lookup is treated as "nothing cached", for example when optimize skipped an
			// empty batch.
			if (entities != null)
			{
				// Ids not present in the cache are dropped silently; ids in the cache but not
				// requested are excluded.
				return entities.Where(e => entityIds.Contains(e.Key.Id)).ToList();
			}
			// Callers always get a list, never null.
			return new List<Entity>();
		}
		/// <summary>
		/// Returns cached work breakdown item totals for this item's cost units string, narrowed to
		/// the given ids.
		/// </summary>
		internal List<EntityData> GetEntityDatas(WorkBreakdownItemTotalVariableItem totalVariableItem, IEnumerable<long>
			entityIds)
		{
			// The key is the whole CostUnits() string, so two items whose unit lists differ only
			// in order or spacing use separate entries.
			var entities = this._entityDatasData["WorkBreakdownItemTotal", totalVariableItem.CostUnits()];
			if (entities != null)
			{
				// EntityData rows are matched by Id() here, while Entity rows elsewhere match
				// Key.Id.
				return entities.Where(e => entityIds.Contains(e.Id())).ToList();
			}
			// Empty list instead of null when nothing was cached under this key.
			return new List<EntityData>();
		}
		/// <summary>
		/// Single-row form of the lookup above; yields null when the key has no entry or no row has
		/// the id.
		/// </summary>
		internal EntityData GetEntityData(WorkBreakdownItemTotalVariableItem totalVariableItem, long entityId)
		{
			// The null-conditional stops FirstOrDefault from running on a missing cache entry, so
			// both misses give null.
			return
				this._entityDatasData["WorkBreakdownItemTotal", totalVariableItem.CostUnits()]?.FirstOrDefault(
					ed => ed.Id() == entityId);
		}

		/// <summary>
		/// Reads the work breakdown totals stored under the CostItemTotal label; the same query
		/// also fills the WorkBreakdownItemTotal entry, under a different label.
		/// </summary>
		internal EntityData GetEntityData(CostItemTotalVariableItem totalVariableItem, long entityId)
		{
			// Null when the key is absent or no row has entityId.
			return this._entityDatasData["CostItemTotal", totalVariableItem.CostUnits()]?.FirstOrDefault(ed => ed.Id() == entityId);
		}
		/// <summary>
		/// Returns rows from the extra per-cost-unit query in optimizeCostItemTotal; that query
		/// only runs for entities whose active cost unit is outside the item's list.
		/// </summary>
		internal List<Entity> GetEntities(CostItemTotalVariableItem totalVariableItem, IEnumerable<long> entityIds)
		{
			// No entry is written when every entity's active unit was already in the list, so this
			// lookup then gives null and the method returns an empty list.
			Entity[] entities = this._entitiesData["CostItemTotal", totalVariableItem.CostUnits()];
			if (entities != null)
			{
				// Filters by Key.Id, the same id that was passed to ExecuteDataSource as
				// additionalEntityIds.
				return entities.Where(e => entityIds.Contains(e.Key.Id)).ToList();
			}
			return new List<Entity>();
		}

		/// <summary>
		/// Walks the directives and dispatches each cost variable to optimizeCost, filling the
		/// caches.
		/// </summary>
		private void optimize()
		{
			// With no directives, both caches stay empty.
			if (this.directives != null)
			{
				// && binds tighter than ||, so this reads (plain context and entityDatas not
				// empty) or (metadata context and entityMetadatas not empty). The check lets later
				// First() calls assume at least one element, and it reads only the collection that
				// matches the flag.
				if (!this.context.IsMetadataContext && this.entityDatas.Any() || this.context.IsMetadataContext && this.entityMetadatas.Any())
				{
					// OfType skips any directive that is not a VariablesDirective.
					foreach (VariablesDirective vd in this.directives.OfType<VariablesDirective>())
					{
						// A VariablesDirective is enumerable; only its CostVariable members are
						// optimized.
						foreach (CostVariable costVariable in vd.OfType<CostVariable>())
						{
							// Each cost variable runs its own queries, so a batch with many cost
							// items issues many queries during construction.
							this.optimizeCost(costVariable);
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs the three item kinds in a fixed order; each kind writes its own cache keys, so the
		/// order does not change the results.
		/// </summary>
		private void optimizeCost(CostVariable cost)
		{
			// One data source execution per CostUnitSum item.
			foreach (CostUnitSumVariableItem cusv in cost.OfType<CostUnitSumVariableItem>())
			{
				this.optimizeCostUnitSum(cusv);
			}
			// One full work breakdown query per WorkBreakdownItemTotal item.
			foreach (WorkBreakdownItemTotalVariableItem wttv in cost.OfType<WorkBreakdownItemTotalVariableItem>())
			{
				this.optimizeWorkBreakdownItemTotal(wttv);
			}
			// One work breakdown query, plus at most one extra data source execution, per
			// CostItemTotal item.
			foreach (CostItemTotalVariableItem cttv in cost.OfType<CostItemTotalVariableItem>())
			{
				this.optimizeCostItemTotal(cttv);
			}
		}


		/// <summary>
		/// Fetches each batch entity's CostItemTotalForCostUnit value for one cost unit and caches
		/// the rows under ("CostUnitSum", unit).
		/// </summary>
		private void optimizeCostUnitSum(CostUnitSumVariableItem costUnitSum)
		{
			DataSourceBuilder builder = new DataSourceBuilder();
			string entityDef;
			long partitionId;
			// Holds the ids of every input entity; the data source runs over exactly this set.
			List<long> entityIds = null;
			// The entity definition and partition come from the first element only, so every
			// entity in the batch is taken to share them.
			if (context.IsMetadataContext)
			{
				// Non-empty is guaranteed by the Any() check in optimize.
				entityDef = entityMetadatas.First().EntityData.EntityDef();
				partitionId = entityMetadatas.First().EntityData.PartitionId();
				// Duplicate ids in the batch pass through to ExecuteDataSource unchanged.
				entityIds = entityMetadatas.Select(e => e.EntityData.Id()).ToList();
			}
			else
			{
				// The plain-context path reads the same three values straight from EntityData.
				entityDef = entityDatas.First().EntityDef();
				partitionId = entityDatas.First().PartitionId();
				entityIds = entityDatas.Select(e => e.Id()).ToList();
			}
			// Selects a single data function column aliased "Total"; the parameter string carries
			// the unit, e.g. unit "BudgetApproved" gives "CostUnitName=BudgetApproved".
			builder.From(entityDef)
				.SelectDataFunction("CostItemTotalForCostUnit", "CostUnitName=" + costUnitSum.CostUnit(), "Total");
			// The criteria wrap the built data source and pin it to the batch partition.
			DataSourceCriteria dataSourceCriteria = new DataSourceCriteria(builder.DataSource)
			{
				PartitionId = partitionId
			};
			// Restricted to entityIds, so the rows cover only the batch entities.
			IEnumerable<Entity> costUnitSums = context.ExecuteDataSource(builder.DataSource, dataSourceCriteria, entityIds);
			// Materialized with ToArray so the cache holds fixed results; a second item with the
			// same unit overwrites the entry with an equal query's result.
			_entitiesData["CostUnitSum", costUnitSum.CostUnit()] = costUnitSums.ToArray();


		}

		/// <summary>
		/// Gathers the work breakdown item records linked to the metadata batch, from four sources
		/// that are joined in a fixed order.
		/// </summary>
		private IEnumerable<EntityData> constructWorkBreakdownItemEntitiesFromMetadata()
		{
			// The sources are appended in turn and only de-duplicated within each source, so a
			// record can appear more than once; callers reduce to distinct ids.
			List<EntityData> entityDatas = new List<EntityData>();

			// For records whose WorkBreakdownItem attribute did not change, the current linked
			// record is used if one exists.
			var addedEntities = entityMetadatas.Where(e => !e.EntityAttributes.ContainsKey("WorkBreakdownItem")).
				Where(w => w.EntityData.Entity("WorkBreakdownItem") != null).Select
					(w => w.EntityData.Entity("WorkBreakdownItem"));

			// Records whose WorkBreakdownItem attribute changed; each such change record may list
			// added, removed or updated values.
			var workBreakdownItems = entityMetadatas.Where(e => e.EntityAttributes.ContainsKey("WorkBreakdownItem"));

			// Only the first Added value per record is taken, so a record with several added links
			// adds one of them.
			var addedWorkBreakdowns = workBreakdownItems.Where(w => w.EntityAttributes["WorkBreakdownItem"].Added.Any()).Select(x => x.EntityAttributes["WorkBreakdownItem"].Added.First().Value.EntityData);

			// Removed links are included so that the previously linked item's totals are also
			// recomputed; again only the first value per record.
			var removedWorkBreakdowns = workBreakdownItems.Where(w => w.EntityAttributes["WorkBreakdownItem"].Removed.Any()).Select(x => x.EntityAttributes["WorkBreakdownItem"].Removed.First().Value.EntityData);

			// Updated links, first value per record.
			var updatedWorkBreakdowns = workBreakdownItems.Where(w => w.EntityAttributes["WorkBreakdownItem"].Updated.Any()).Select(x => x.EntityAttributes["WorkBreakdownItem"].Updated.First().Value.EntityData);

			// Distinct here uses EntityData's own equality, not Id(), so it may not merge records
			// with equal ids.
			entityDatas.AddRange(addedEntities.Distinct());
			entityDatas.AddRange(addedWorkBreakdowns.Distinct());
			entityDatas.AddRange(removedWorkBreakdowns.Distinct());
			entityDatas.AddRange(updatedWorkBreakdowns.Distinct());

			// May be empty, in which case the query's entity range is empty.
			return entityDatas;
		}
		/// <summary>
		/// Queries totals for the work breakdown items linked to the batch, covering every listed
		/// cost unit at once, and caches them under ("WorkBreakdownItemTotal", units).
		/// </summary>
		private void optimizeWorkBreakdownItemTotal(WorkBreakdownItemTotalVariableItem workBreakdownItemTotal)
		{
			// The linked work breakdown items whose ids become the query range.
			IEnumerable<EntityData> eds;
			long partitionId;
			// The metadata path also gathers items linked through added, removed and updated
			// changes, not just current links.
			if (context.IsMetadataContext)
			{
				eds = constructWorkBreakdownItemEntitiesFromMetadata();
				// Partition is read from the first batch record, as in the other optimize steps.
				partitionId = entityMetadatas.First().EntityData.PartitionId();
			}
			else
			{
				// Plain path: only entities that currently link a WorkBreakdownItem contribute;
				// ToList runs the linked lookup once.
				eds = entityDatas.
					Where(ed => (ed.Entity("WorkBreakdownItem") != null)).Select(ed => ed.Entity("WorkBreakdownItem"))
						.ToList();
				// entityDatas is non-empty here because optimize checked Any().
				partitionId = entityDatas.First().PartitionId();
			}


			// The query is built the same way whichever units the item names; the units only
			// choose the cache key.
			Query q = new Query();
			// One WorkBreakdownItemTotalDataFunction per cost unit, each writing its total into an
			// attribute named after the unit plus "TotalValue" (e.g. "CostApproved" goes to
			// "CostApprovedTotalValue"). The range is the distinct ids of eds, which removes
			// duplicates from the metadata gathering, and WorkBreakdownProcessor handles the
			// results.
			q.Partition(partitionId)
					.EntityDef("alnevan_WorkBreakdown.Item")
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("AccountingActualTotalValue")
									.CostUnitName("AccountingActual"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("AnalysisProjectedExposureTotalValue")
									.CostUnitName("AnalysisProjectedExposure"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetApprovedAdjustmentTotalValue")
									.CostUnitName("BudgetApprovedAdjustment"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetApprovedTotalValue")
									.CostUnitName("BudgetApproved"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetApprovedChangesTotalValue")
									.CostUnitName("BudgetApprovedChanges"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetEstimatedTotalValue")
									.CostUnitName("BudgetEstimated"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetOriginalTotalValue")
									.CostUnitName("BudgetOriginal"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetPendingTotalValue")
									.CostUnitName("BudgetPending"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetPendingChangesTotalValue")
									.CostUnitName("BudgetPendingChanges"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetPrelimOriginalTotalValue")
									.CostUnitName("BudgetPrelimOriginal"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetPrelimProjectedUpdatesTotalValue")
									.CostUnitName("BudgetPrelimProjectedUpdates"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetPrelimPendingUpdatesTotalValue")
									.CostUnitName("BudgetPrelimPendingUpdates"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetPrelimApprovedUpdatesTotalValue")
									.CostUnitName("BudgetPrelimApprovedUpdates"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetPrelimApprovedTotalValue")
									.CostUnitName("BudgetPrelimApproved"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetProjectedTotalValue")
									.CostUnitName("BudgetProjected"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetProjectedChangesTotalValue")
									.CostUnitName("BudgetProjectedChanges"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostApprovedTotalValue")
									.CostUnitName("CostApproved"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostApprovedChangesTotalValue")
									.CostUnitName("CostApprovedChanges"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostEstimatedTotalValue")
									.CostUnitName("CostEstimated"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostOriginalTotalValue")
									.CostUnitName("CostOriginal"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostPendingTotalValue")
									.CostUnitName("CostPending"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostPendingChangesTotalValue")
									.CostUnitName("CostPendingChanges"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostPendingCommitmentsTotalValue")
									.CostUnitName("CostPendingCommitments"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostPrelimOriginalTotalValue")
									.CostUnitName("CostPrelimOriginal"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostPrelimProjectedUpdatesTotalValue")
									.CostUnitName("CostPrelimProjectedUpdates"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostPrelimPendingUpdatesTotalValue")
									.CostUnitName("CostPrelimPendingUpdates"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostPrelimApprovedUpdatesTotalValue")
									.CostUnitName("CostPrelimApprovedUpdates"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostPrelimApprovedTotalValue")
									.CostUnitName("CostPrelimApproved"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostProjectedTotalValue")
									.CostUnitName("CostProjected"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostProjectedChangesTotalValue")
									.CostUnitName("CostProjectedChanges"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostUncommittedTotalValue")
									.CostUnitName("CostUncommitted"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("PayablesBilledTotalValue")
									.CostUnitName("PayablesBilled"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("PayablesOutstandingTotalValue")
									.CostUnitName("PayablesOutstanding"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("PayablesRemainingTotalValue")
									.CostUnitName("PayablesRemaining"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("PayablesRemittedTotalValue")
									.CostUnitName("PayablesRemitted"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("PayablesWithheldTotalValue")
									.CostUnitName("PayablesWithheld"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("ReceivablesDueTotalValue")
									.CostUnitName("ReceivablesDue"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("ReceivablesOpenTotalValue")
									.CostUnitName("ReceivablesOpen"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("ReceivablesReceivedTotalValue")
									.CostUnitName("ReceivablesReceived"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("ReceivablesRequestedTotalValue")
									.CostUnitName("ReceivablesRequested"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("ReceivablesRetainedTotalValue")
									.CostUnitName("ReceivablesRetained"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostPendingChangeRequestTotalValue").CostUnitName("CostPendingChangeRequest"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostProjectedChangeRequestTotalValue").CostUnitName("CostProjectedChangeRequest"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostApprovedChangeRequestTotalValue").CostUnitName("CostApprovedChangeRequest"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetPendingChangeRequestTotalValue").CostUnitName("BudgetPendingChangeRequest"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetProjectedChangeRequestTotalValue").CostUnitName("BudgetProjectedChangeRequest"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetApprovedChangeRequestTotalValue").CostUnitName("BudgetApprovedChangeRequest"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostPendingIssueChangesTotalValue").CostUnitName("CostPendingIssueChanges"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostProjectedIssueChangesTotalValue").CostUnitName("CostProjectedIssueChanges"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostApprovedIssueChangesTotalValue").CostUnitName("CostApprovedIssueChanges"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetPendingIssueChangesTotalValue").CostUnitName("BudgetPendingIssueChanges"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetProjectedIssueChangesTotalValue").CostUnitName("BudgetProjectedIssueChanges"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetApprovedIssueChangesTotalValue").CostUnitName("BudgetApprovedIssueChanges"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetContractApprovedTotalValue").CostUnitName("BudgetContractApproved"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetChangeProjectedTotalValue").CostUnitName("BudgetChangeProjected"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetChangePendingTotalValue").CostUnitName("BudgetChangePending"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetChangeApprovedTotalValue").CostUnitName("BudgetChangeApproved"))
					.EntityRange(eds.Select(ed => ed.Id()).Distinct().ToArray()).Processor(new WorkBreakdownProcessor());
			// The cast to IRuntimeContext is needed because Query is called through that
			// interface; the second argument is passed as null.
			this._entityDatasData["WorkBreakdownItemTotal", workBreakdownItemTotal.CostUnits()] = ((IRuntimeContext)context).Query(q, null);
		}

		/// <summary>
		/// Caches work breakdown totals under the CostItemTotal label, then runs an extra per-unit
		/// query for entities whose active cost unit is not in the item's list.
		/// </summary>
		private void optimizeCostItemTotal(CostItemTotalVariableItem costItemTotal)
		{
			IEnumerable<EntityData> eds;
			long partitionId;
			// entityDef is only used by the extra data source query at the end.
			string entityDef;
			// Same branch as optimizeWorkBreakdownItemTotal, plus the batch entity definition.
			if (context.IsMetadataContext)
			{
				// Metadata path: linked work breakdown items, including those from added, removed
				// and updated changes.
				eds = constructWorkBreakdownItemEntitiesFromMetadata();
				entityDef = entityMetadatas.First().EntityData.EntityDef();
				partitionId = entityMetadatas.First().EntityData.PartitionId();
			}
			else
			{
				// Plain path: the current WorkBreakdownItem links only.
				eds = entityDatas.
					Where(ed => (ed.Entity("WorkBreakdownItem") != null)).Select(ed => ed.Entity("WorkBreakdownItem"))
						.ToList();
				entityDef = entityDatas.First().EntityDef();
				partitionId = entityDatas.First().PartitionId();
			}

			// Built the same way as in optimizeWorkBreakdownItemTotal; only the label of the cache
			// key it is stored under differs.
			Query q = new Query();
			// Each data function reads one cost unit and writes "<unit>TotalValue"; the range is
			// the distinct ids of the linked items.
			q.Partition(partitionId).EntityDef("alnevan_WorkBreakdown.Item")
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("AccountingActualTotalValue")
									.CostUnitName("AccountingActual"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("AnalysisProjectedExposureTotalValue")
									.CostUnitName("AnalysisProjectedExposure"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetApprovedAdjustmentTotalValue")
									.CostUnitName("BudgetApprovedAdjustment"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetApprovedTotalValue")
									.CostUnitName("BudgetApproved"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetApprovedChangesTotalValue")
									.CostUnitName("BudgetApprovedChanges"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetEstimatedTotalValue")
									.CostUnitName("BudgetEstimated"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetOriginalTotalValue")
									.CostUnitName("BudgetOriginal"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetPendingTotalValue")
									.CostUnitName("BudgetPending"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetPendingChangesTotalValue")
									.CostUnitName("BudgetPendingChanges"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetPrelimOriginalTotalValue")
									.CostUnitName("BudgetPrelimOriginal"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetPrelimProjectedUpdatesTotalValue")
									.CostUnitName("BudgetPrelimProjectedUpdates"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetPrelimPendingUpdatesTotalValue")
									.CostUnitName("BudgetPrelimPendingUpdates"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetPrelimApprovedUpdatesTotalValue")
									.CostUnitName("BudgetPrelimApprovedUpdates"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetPrelimApprovedTotalValue")
									.CostUnitName("BudgetPrelimApproved"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetProjectedTotalValue")
									.CostUnitName("BudgetProjected"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetProjectedChangesTotalValue")
									.CostUnitName("BudgetProjectedChanges"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostApprovedTotalValue")
									.CostUnitName("CostApproved"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostApprovedChangesTotalValue")
									.CostUnitName("CostApprovedChanges"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostEstimatedTotalValue")
									.CostUnitName("CostEstimated"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostOriginalTotalValue")
									.CostUnitName("CostOriginal"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostPendingTotalValue")
									.CostUnitName("CostPending"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostPendingChangesTotalValue")
									.CostUnitName("CostPendingChanges"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostPendingCommitmentsTotalValue")
									.CostUnitName("CostPendingCommitments"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostPrelimOriginalTotalValue")
									.CostUnitName("CostPrelimOriginal"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostPrelimProjectedUpdatesTotalValue")
									.CostUnitName("CostPrelimProjectedUpdates"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostPrelimPendingUpdatesTotalValue")
									.CostUnitName("CostPrelimPendingUpdates"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostPrelimApprovedUpdatesTotalValue")
									.CostUnitName("CostPrelimApprovedUpdates"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostPrelimApprovedTotalValue")
									.CostUnitName("CostPrelimApproved"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostProjectedTotalValue")
									.CostUnitName("CostProjected"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostProjectedChangesTotalValue")
									.CostUnitName("CostProjectedChanges"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostUncommittedTotalValue")
									.CostUnitName("CostUncommitted"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("PayablesBilledTotalValue")
									.CostUnitName("PayablesBilled"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("PayablesOutstandingTotalValue")
									.CostUnitName("PayablesOutstanding"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("PayablesRemainingTotalValue")
									.CostUnitName("PayablesRemaining"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("PayablesRemittedTotalValue")
									.CostUnitName("PayablesRemitted"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("PayablesWithheldTotalValue")
									.CostUnitName("PayablesWithheld"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("ReceivablesDueTotalValue")
									.CostUnitName("ReceivablesDue"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("ReceivablesOpenTotalValue")
									.CostUnitName("ReceivablesOpen"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("ReceivablesReceivedTotalValue")
									.CostUnitName("ReceivablesReceived"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("ReceivablesRequestedTotalValue")
									.CostUnitName("ReceivablesRequested"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("ReceivablesRetainedTotalValue")
									.CostUnitName("ReceivablesRetained"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostPendingChangeRequestTotalValue").CostUnitName("CostPendingChangeRequest"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostProjectedChangeRequestTotalValue").CostUnitName("CostProjectedChangeRequest"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostApprovedChangeRequestTotalValue").CostUnitName("CostApprovedChangeRequest"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetPendingChangeRequestTotalValue").CostUnitName("BudgetPendingChangeRequest"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetProjectedChangeRequestTotalValue").CostUnitName("BudgetProjectedChangeRequest"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetApprovedChangeRequestTotalValue").CostUnitName("BudgetApprovedChangeRequest"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostPendingIssueChangesTotalValue").CostUnitName("CostPendingIssueChanges"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostProjectedIssueChangesTotalValue").CostUnitName("CostProjectedIssueChanges"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("CostApprovedIssueChangesTotalValue").CostUnitName("CostApprovedIssueChanges"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetPendingIssueChangesTotalValue").CostUnitName("BudgetPendingIssueChanges"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetProjectedIssueChangesTotalValue").CostUnitName("BudgetProjectedIssueChanges"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetApprovedIssueChangesTotalValue").CostUnitName("BudgetApprovedIssueChanges"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetContractApprovedTotalValue").CostUnitName("BudgetContractApproved"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetChangeProjectedTotalValue").CostUnitName("BudgetChangeProjected"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetChangePendingTotalValue").CostUnitName("BudgetChangePending"))
					.DataFunction(new WorkBreakdownItemTotalDataFunction().AttributeName("BudgetChangeApprovedTotalValue").CostUnitName("BudgetChangeApproved"))
					.EntityRange(eds.Select(ed => ed.Id()).Distinct().ToArray()).Processor(new WorkBreakdownProcessor());

			// Stored under ("CostItemTotal", units) and read by the GetEntityData overload for
			// CostItemTotalVariableItem.
			this._entityDatasData["CostItemTotal", costItemTotal.CostUnits()] = ((IRuntimeContext)context).Query(q, null);

			// Splits on commas with no trimming, and Contains below compares exact strings, so
			// "CostApproved, CostPending" yields " CostPending", which will not match
			// "CostPending".
			var costUnitCostItemTotalVariableObjectGroups = costItemTotal.CostUnits().Split(',');
			// Both lists are filled without duplicates by the Contains checks below.
			List<long> additionalEntityIds = new List<long>();
			// Each name here becomes one selected data function column in the extra query.
			List<string> additionalCostUnitNames = new List<string>();
			// The metadata path reads the active cost unit from each record's EntityData.
			if (context.IsMetadataContext)
			{
				var foundEntities = this.entityMetadatas;
				foreach (var ed in foundEntities)
				{
					// The context decides which cost unit is active for this entity.
					var actualCostUnitName = context.GetActiveCostUnitName(ed.EntityData);
					// Entities whose active unit is already in the item's list need no extra
					// query. Example: with units "CostApproved,CostPending" and an entity active
					// on "BudgetApproved", its id and "BudgetApproved" are added.
					if (!costUnitCostItemTotalVariableObjectGroups.Contains(actualCostUnitName))
					{
						// A repeated id in the batch is recorded once.
						if (!additionalEntityIds.Contains(ed.EntityData.Id()))
						{
							additionalEntityIds.Add(ed.EntityData.Id());
						}
						// Many entities on the same extra unit add that unit once, so it gets one
						// column.
						if (!additionalCostUnitNames.Contains(actualCostUnitName))
						{
							additionalCostUnitNames.Add(actualCostUnitName);
						}
					}
				}
			}
			else
			{
				// The plain path uses the same rules, reading the entity data directly.
				var foundEntities = this.entityDatas;
				foreach (var ed in foundEntities)
				{
					// Same active-unit lookup, passing the EntityData itself.
					var actualCostUnitName = context.GetActiveCostUnitName(ed);
					if (!costUnitCostItemTotalVariableObjectGroups.Contains(actualCostUnitName))
					{
						if (!additionalEntityIds.Contains(ed.Id()))
						{
							additionalEntityIds.Add(ed.Id());
						}
						if (!additionalCostUnitNames.Contains(actualCostUnitName))
						{
							additionalCostUnitNames.Add(actualCostUnitName);
						}
					}
				}
			}
			// The two lists are filled together, so in practice they are empty together; when
			// empty, no CostItemTotal entry is written to _entitiesData and GetEntities returns an
			// empty list.
			if (additionalEntityIds.Any() && additionalCostUnitNames.Any())
			{
				// A fresh builder, so the columns come only from the extra units.
				DataSourceBuilder builder = new DataSourceBuilder();

				// Uses the first batch entity's definition, taken earlier in this method.
				builder.From(entityDef);
				// One column per extra unit, aliased "<unit>Total", e.g. "BudgetApproved" gives
				// "BudgetApprovedTotal", so each row holds a total for every extra unit.
				foreach (var additionalCostUnitName in additionalCostUnitNames)
				{
					builder.SelectDataFunction("CostItemTotalForCostUnit",
													"CostUnitName=" + additionalCostUnitName,
													additionalCostUnitName + "Total");
				}


				// The query is pinned to the batch partition, as in optimizeCostUnitSum.
				DataSourceCriteria dataSourceCriteria = new DataSourceCriteria(builder.DataSource)
				{
					PartitionId = partitionId
				};
				// Only entities needing an extra unit are queried, though each row gets every
				// extra unit's column, not just its own.
				var collections = context.ExecuteDataSource(builder.DataSource, dataSourceCriteria, additionalEntityIds);

				// Materialized and cached under ("CostItemTotal", units), the key GetEntities
				// reads for CostItemTotalVariableItem.
				this._entitiesData["CostItemTotal", costItemTotal.CostUnits()] = collections.ToArray();
			}
		}

	}
}
