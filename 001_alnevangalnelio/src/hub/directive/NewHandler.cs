/*
 * Runs a New directive: for each entity the directive declares, it takes the default data for that
 * entity definition, chooses a partition id, fills attributes from evaluated expressions and
 * collects the result. The partition is the root (0) when InRoot is true, the parent's or current
 * record's when no path is set, or a project entity found by evaluating the path. The collected
 * entities are then added under the To attribute of the entity resolved from On or of the first
 * context record, or stored in a thread-scoped variable named by ToVariable.
 */
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.expression;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.threading;

using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.hub.directive
{
    public class NewHandler : DirectiveHandler
    {
        /// <summary>
        /// The same object given to the base constructor, held with its NewDirective type so handle
        /// can read New-specific settings.
        /// </summary>
        private NewDirective _newDirective;

        public NewHandler(NewDirective directive, DirectiveHandler next) : base(directive, next)
        {
            _newDirective = directive;
        }

        protected override void handle(IRuntimeDirectiveContext context)
        {
            // Only the first context record is used; with no records it is null and the
            // current-partition fallback below dereferences it.
            var entityData = context.EntityDatas.FirstOrDefault();

            var newEntities = new System.Collections.Generic.List<EntityData>();
            // A throw anywhere in this loop happens before anything is attached, because attaching
            // only starts after every entity is built.
            foreach (var entity in _newDirective.Entities())
            {
                if (string.IsNullOrEmpty(entity.EntityDef()))
                {
                    throw new PlatformException("New requires an entitydef");
                }

                // Starts from the definition's default data, so attributes that Fill does not
                // touch keep their defaults.
                EntityData en = context.DataProvider.GetDefaultEntityData(entity.EntityDef());
                // When the first record has a HubParent, its partition is preferred over the
                // record's own in the no-path case.
                var parent = entityData?.Entity("HubParent");

                long partitionId;
                // InRoot is nullable; only an explicit true selects root partition 0, while false
                // or unset falls through to the path rules.
                if (_newDirective.Partition()?.InRoot() is not null && _newDirective.Partition().InRoot().Value)
                {
                    partitionId = 0;
                }
                else
                {
                    if (string.IsNullOrEmpty(_newDirective.Partition()?.Path()))
                    {
                        //If partition path is not defined use current partition id.
                        partitionId = parent == null ? entityData.PartitionId() : parent.PartitionId();
                    }
                    else
                    {
                        //If parition path is defined use get partition id from parition path.
                        var destResult = ExpressionParser.Parse(_newDirective.Partition().Path()).EvaluateToEntity(context, entityData)?.FirstOrDefault();
                        // The path must resolve to at least one entity, and only the first one is
                        // used.
                        if (destResult is null)
                        {
                            throw new PlatformException("Target partition does not exist");
                        }

                        // Accepts any entity definition whose name contains "alnevan_Project"; the
                        // target's id then becomes the partition id.
                        if (destResult.EntityDef().Contains("alnevan_Project") == false)
                        {
                            throw new PlatformException("Target partition is not a project");
                        }

                        partitionId = destResult.Id();
                    }
                }

                // Each new entity gets its partition before its attributes are filled.
                en.PartitionId(partitionId);
                Fill(context, en, entity.Attributes());

                // Nested directives are rejected after filling, and the throw aborts the whole
                // directive, including entities already built.
                if (entity.Directives().Any())
                {
                    throw new PlatformException("EntityDef Directives are not supported through Functions > New directive.");
                }

                newEntities.Add(en);
            }

            // When the directive declares no entities, nothing is attached or stored.
            if (newEntities.Any())
            {
                var entities = newEntities.ToArray();
                // Targets are tried in the order On, To, ToVariable, and only the first one set is
                // used; On also requires To to name the attribute to add under.
                if (!string.IsNullOrEmpty(_newDirective.On()))
                {
                    if (string.IsNullOrEmpty(_newDirective.To()))
                    {
                        throw new PlatformException("To required when using On");
                    }

                    var on = ExpressionParser.Parse(_newDirective.On()).EvaluateToEntity(context, entityData).FirstOrDefault();
                    if (on == null)
                    {
                        throw new PlatformException("Did not resolve On to an entity");
                    }

                    // The new entities go under the To attribute of the resolved entity with state
                    // CommitNew.
                    on.Add(_newDirective.To(), newEntities.ToArray(), EntityAttributeDataItemState.CommitNew);
                    entities = new[] { on };
                }
                else if (!string.IsNullOrEmpty(_newDirective.To()))
                {
                    // Without On, the owner is the first context record.
                    var parent = context.EntityDatas.FirstOrDefault();
                    parent.Add(_newDirective.To(), newEntities.ToArray(), EntityAttributeDataItemState.CommitNew);
                    entities = new[] { parent };
                }
                else if (!string.IsNullOrEmpty(_newDirective.ToVariable()))
                {
                    // Looks the variable up in the current thread's VariableContext; the result is
                    // null when there is no context or no variable of that name.
                    var bucket = ThreadContext<VariableContext>.Current?.Resolve(_newDirective.ToVariable());
                    if (bucket is not null)
                    {
                        alnevan.galnelio.hub.entity.EntityData[] entityDatas = bucket.Entities();
                        // Existing entities come first, so a variable holding A, B plus a new C
                        // becomes A, B, C.
                        if (entityDatas is null == false && entityDatas.Any())
                        {
                            var list = entityDatas.ToList();
                            list.AddRange(entities);
                            bucket.Entities(list.ToArray());
                        }
                        else
                        {
                            // A variable holding null or an empty array is simply given the new
                            // array.
                            bucket.Entities(entities);
                        }
                    }
                    else
                    {
                        // Creates the variable when the lookup found none; with no current
                        // VariableContext nothing is stored.
                        ThreadContext<VariableContext>.Current?.CreateEntitiesVariable(_newDirective.ToVariable(), entities);
                    }
                }
            }
        }

        /// <summary>
        /// Handles each attribute by the first non-null value kind, in the order entity, date-time,
        /// text, decimal or currency, integer, boolean. Expressions are evaluated against the
        /// context's first record. A value that fails to parse leaves the attribute untouched.
        /// </summary>
        public void Fill(IRuntimeDirectiveContext context, EntityData entityData, IEnumerable<DirectiveEntityAttribute> attributes)
        {
            foreach (var attribute in attributes)
            {
                if (attribute.Value()?.Entity() is null == false)
                {
                    var entityValue = attribute.Value().Entity();
                    if (entityValue is null == false)
                    {
                        // An entity value with an empty From sets nothing.
                        if (string.IsNullOrEmpty(entityValue.From()) == false)
                        {
                            var exp = ExpressionParser.Parse(entityValue.From());
                            var result = exp.EvaluateToEntity(context, context.EntityDatas.FirstOrDefault());
                            if (result is null == false)
                            {
                                // ReplaceDefault swaps out the existing attribute value; otherwise
                                // the result is added alongside it as CommitNew.
                                if (attribute.ReplaceDefault())
                                {
                                    entityData.Replace(attribute.Name(), result);
                                }
                                else
                                {
                                    entityData.Add(attribute.Name(), result, EntityAttributeDataItemState.CommitNew);
                                }
                            }
                        }
                    }
                }
                else if (attribute.Value()?.DateTime() is null == false)
                {
                    var exp = ExpressionParser.Parse(attribute.Value()?.DateTime() ?? "");
                    // An expression of DateTime type always writes its result, even null; any
                    // other expression writes only when it yields a date.
                    if (exp.Type == ParsedExpressionType.DateTime)
                    {
                        DateTime? dt = exp.EvaluateToDateTime(context);
                        entityData.DateTime(attribute.Name(), dt);
                    }
                    else
                    {
                        DateTime? dt = exp.EvaluateToDateTime(context);
                        if (dt.HasValue)
                        {
                            entityData.DateTime(attribute.Name(), dt);
                        }
                    }
                }
                else if (attribute.Value()?.Text() is null == false)
                {
                    var value = ExpressionParser.Parse(attribute.Value()?.Text() ?? "").EvaluateToString(context, context.EntityDatas.FirstOrDefault());

                    // Append prepends the current value: an existing "ab" and an evaluated "cd"
                    // store "abcd", and a missing attribute counts as empty.
                    if (attribute.Value().Append() == true)
                    {
                        value = (entityData.HasAttribute(attribute.Name(), true) ? entityData.String(attribute.Name()) : "") + value;
                    }

                    entityData.String(attribute.Name(), value);
                }
                else if (attribute.Value()?.Decimal() is null == false || attribute.Value()?.Currency() is null == false)
                {
                    string valueExp = "";
                    // When both currency and decimal are set, currency wins; either one is written
                    // through the decimal setter.
                    if (attribute.Value()?.Currency() is null == false)
                    {
                        valueExp = attribute.Value()?.Currency();
                    }
                    else
                    {
                        valueExp = attribute.Value()?.Decimal() ?? "";
                    }

                    var valueString = ExpressionParser.Parse(valueExp).EvaluateToString(context, context.EntityDatas.FirstOrDefault());
                    decimal integerValue;
                    // Parses with the current culture; text that fails, such as "abc", leaves the
                    // attribute unset.
                    if (decimal.TryParse(valueString, out integerValue))
                    {
                        entityData.Decimal(attribute.Name(), integerValue);
                    }
                }
                else if (attribute.Value()?.Integer() is null == false)
                {
                    var valueString = ExpressionParser.Parse(attribute.Value()?.Integer() ?? "").EvaluateToString(context, context.EntityDatas.FirstOrDefault());
                    long integerValue;
                    // Only whole numbers in long range are written; "12.5" fails to parse and is
                    // skipped.
                    if (long.TryParse(valueString, out integerValue))
                    {
                        entityData.Integer(attribute.Name(), integerValue);
                    }
                }
                else if (attribute.Value()?.Boolean() is null == false)
                {
                    var valueString = ExpressionParser.Parse(attribute.Value()?.Boolean() ?? attribute.Value()?.Text() ?? "").EvaluateToString(context, context.EntityDatas.FirstOrDefault());
                    // Accepts "true" or "false" in any letter case; anything else, such as "1",
                    // writes nothing.
                    if (valueString.ToLower() == "true")
                    {
                        entityData.Boolean(attribute.Name(), true);
                    }
                    else if (valueString.ToLower() == "false")
                    {
                        entityData.Boolean(attribute.Name(), false);
                    }
                }
            }
        }
    }
}
