/*
 * Keeps a target attribute equal to the sum of several source attributes named by an AutoSum
 * definition. The constructor collects the distinct source paths once. Attach computes the sum
 * immediately, and each later change to one of those exact paths on the owning entity recomputes
 * it. A path may be composite, in which case it resolves to a set of entities, and the values of
 * their last-segment attribute are all added together.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.aspect;
using alnevan.galnelio.hub.cost;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.hub.aspect
{
    public class AutoSumAspectInstance : AspectInstance
    {
        private AutoSum _autoSum;
        /// <summary>
        /// Distinct non-empty source paths; it stays empty when the AutoSum has no target, so no
        /// change ever triggers a recomputation.
        /// </summary>
        private HashSet<string> _sumPaths = new HashSet<string>();

        public AutoSumAspectInstance(AutoSum autoSum)
        {
            _autoSum = autoSum;
            initialize();
        }

        public override void Attach(EntityData entityData, CostTaxManager costTaxManager)
        {
            base.Attach(entityData, costTaxManager);
            sum(entityData);
        }

        private void sum(EntityData entityData)
        {
            // Null until some path yields a value, so a sum with no values at all empties the
            // target instead of writing zero; e.g. paths giving 3, nothing and 4 write 7.
            decimal? total = null;
            foreach (var path in _sumPaths)
            {
                var autoSumAttribute = _autoSum.Attributes().First(a => a.Path() == path);
                var pathAmount = getPathAmount(entityData, autoSumAttribute);
                if (pathAmount.HasValue)
                {
                    total = total.GetValueOrDefault() + pathAmount;
                }
            }

            if (total.HasValue)
            {
                // Only Integer and Number targets are written; any other target data type is left
                // unchanged.
                switch (_autoSum.ToDataType())
                {
                    case EntityAttributeDataType.Integer:
                        // Convert.ToInt64 rounds a fractional total to the nearest integer with
                        // ties to even, so 2.5 is stored as 2.
                        entityData.Integer(_autoSum.To(), Convert.ToInt64(total.GetValueOrDefault()));
                        break;
                    case EntityAttributeDataType.Number:
                        entityData.Decimal(_autoSum.To(), total.GetValueOrDefault());
                        break;
                }
            }
            else
            {
                entityData.Empty(_autoSum.To());
            }
        }

        private decimal? getPathAmount(EntityData attributedEntityData, AutoSumAttribute autoSumAttribute)
        {
            decimal? amount = null;
            var path = autoSumAttribute.Path();

            IEnumerable<EntityData> entityDatas = new EntityData[] { attributedEntityData };
            var attributeName = path;
            if (ObjectNameHelper.IsCompositeName(path))
            {
                // Resolve reports the entities the composite path leads to; the attribute named by
                // the path's last segment is what gets summed on each of them.
                attributedEntityData.Resolve(path, resolvedEntities => entityDatas = resolvedEntities);
                attributeName = ObjectNameHelper.GetLastSegment(path);
            }

            foreach (var entityData in entityDatas)
            {
                // Missing and empty attributes are skipped, so a set of entities where none has a
                // value returns null rather than zero.
                if (entityData.HasAttribute(attributeName) && !entityData.IsEmpty(attributeName))
                {
                    switch (autoSumAttribute.DataType())
                    {
                        case EntityAttributeDataType.Integer:
                            amount = amount.GetValueOrDefault() + entityData.Integer(attributeName);
                            break;
                        case EntityAttributeDataType.Number:
                            amount = amount.GetValueOrDefault() + entityData.Decimal(attributeName);
                            break;
                    }
                }
            }

            return amount;
        }

        protected override void entityDataModified(object sender, AttributedModifiedEventArgs e)
        {
            if (_sumPaths.Contains(e.Path))
            {
                sum(e.Owner);
            }
        }

        private void initialize()
        {
            if (!string.IsNullOrEmpty(_autoSum.To()))
            {
                foreach (var autoSumAttribute in _autoSum.Attributes())
                {
                    if (!string.IsNullOrEmpty(autoSumAttribute.Path()))
                    {
                        _sumPaths.Add(autoSumAttribute.Path());
                    }
                }
            }
        }
    }
}
