/*
 * Runs the status map aspect's directives against an entity whenever one of the watched attributes
 * changes. The watched names are fixed at construction: the status path plus either the filter's
 * include list or the cost definition's attribute names. On a matching change the directives run
 * in a runtime directive context created for that entity, with persistence disabled. Meanwhile a
 * flag stops changes made by the directives from starting another run.
 */
using alnevan.galnelio.entity.cost;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.utility;
using alnevan.galnelio.hub.entity.aspect;
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.hub.cost;

namespace alnevan.galnelio.hub.aspect
{
    public class CostUnitStatusMapAspectInstance : AspectInstance
    {
        private EntityDefCost _entityDefCost;
        private CostUnitStatusMapAspect _aspect;
        private IHubContextProvider _contextProvider;
        private IHubContextMetadataProvider _metadataProvider;
        /// <summary>
        /// Attribute names compared against the attribute part of each changed path; the status
        /// path is added even when it is null.
        /// </summary>
        private List<string> _paths;
        private bool _disable;
        /// <summary>
        /// Owners already handled once. The first event for an owner always runs the directives;
        /// later ones run them only when the changed attribute's state is Modified.
        /// </summary>
        HashSet<EntityData> _processed = new HashSet<EntityData>();

        public CostUnitStatusMapAspectInstance(IHubContextProvider contextProvider, IHubContextMetadataProvider metadataProvider,
                                               CostUnitStatusMapAspect aspect, EntityDefCost entityDefCost)
        {
            _contextProvider = contextProvider;
            _metadataProvider = metadataProvider;
            _aspect = aspect;
            _entityDefCost = entityDefCost;
            initialize();
        }

        public override void Attach(EntityData entityData, CostTaxManager costTaxManager)
        {
            base.Attach(entityData, costTaxManager);
        }

        public override void Detach(EntityData entityData)
        {
            base.Detach(entityData);
        }

        private void initialize()
        {
            _paths = new List<string>();
            _paths.Add(_aspect.StatusPath());
            var filter = _aspect.Filter();
            // A filter counts only when it includes at least one name; otherwise the definition's
            // attribute names are watched, if it has any.
            if (filter != null && filter.Include().Any())
            {
                _paths.AddRange(filter.Include());
            }
            else
            {
                if (_entityDefCost.AttributeNames() != null)
                {
                    _paths.AddRange(_entityDefCost.AttributeNames());
                }
            }
        }

        protected override void entityDataModified(object sender, AttributedModifiedEventArgs e)
        {
            if (_disable || e?.IsOptionSuppressed(AttributedModifiedSuppressOptions.SuppressCostUnitAspect) == true)
            {
                return;
            }

            try
            {
                _disable = true;
                string pathPart = null;
                string attributePart = null;
                // Only the attribute part produced by ParsePathAndAttribute is checked against the
                // watched names.
                ObjectNameHelper.ParsePathAndAttribute(e.Path, out pathPart, out attributePart);
                if (_paths.Contains(attributePart))
                {
                    if (!_processed.Contains(e.Owner))
                    {
                        _processed.Add(e.Owner);
                        updateCostUnits(e.Owner);
                    }
                    else if (e.Owner.AttributeState(attributePart) == AttributeState.Modified)
                    {
                        updateCostUnits(e.Owner);
                    }
                }
            }
            finally
            {
                _disable = false;
            }
        }

        /// <summary>
        /// Walks up the Parent chain until it finds an entity with a non-empty hub path; if the
        /// chain ends without one, the last entity's empty or null value is returned.
        /// </summary>
        private string resolveEntityDataHubPath(EntityData entityData)
        {
            string entityDataHubPath = entityData.HubPath();
            if (string.IsNullOrEmpty(entityDataHubPath) && entityData.HasAttribute("Parent", true))
            {
                var entityDataParent = entityData.Entity("Parent");
                entityDataHubPath = resolveEntityDataHubPath(entityDataParent);
            }

            return entityDataHubPath;
        }

        private void updateCostUnits(EntityData entityData)
        {
            // Nothing runs when no directives are configured or no context provider was supplied.
            if (_aspect.Directives().Any() && _contextProvider != null)
            {
                var pathInfo = new HubPathInfo(resolveEntityDataHubPath(entityData), null, null);
                using (var ctx = _contextProvider.CreateContext<IRuntimeDirectiveContext>(_contextProvider, _metadataProvider, pathInfo,
                                                                                                              string.Empty, entityData, entityData.PartitionId(), new[] { entityData }))
                {
                    // The context is scoped to this single entity and is disposed by the using
                    // block once the directives have been handled.
                    ctx.DisablePersistence = true;
                    ((IRuntimeContext)ctx).Handle(ctx, _aspect.Directives());
                }
            }
        }
    }
}
