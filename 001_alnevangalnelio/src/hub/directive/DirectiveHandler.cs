/*
 * Runs a chain of directive handlers, each wrapping one directive and pointing to the next. Handle
 * walks the chain starting from this handler. It runs every handler whose directive condition
 * holds for the context's first entity data, optionally with attribute-change notifications
 * suppressed. It stops early when the context asks to stop or the directive's scope completes
 * processing. Subclasses supply the actual work in handle and can use resolveEntities to pick the
 * entity data a directive acts on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.entity;


namespace alnevan.galnelio.hub.directive
{
    public abstract class DirectiveHandler
    {
        protected DirectiveHandler _next;
        protected Directive        _directive;

        public DirectiveHandler(Directive directive, DirectiveHandler next)
        {
            _directive = directive;
            _next      = next;
        }

        public virtual void Handle(IRuntimeDirectiveContext context)
        {
            DirectiveHandler dh = this;
            // A handler whose condition fails is skipped, but the walk continues to its successor.
            while (dh != null)
            {
                if (dh.checkCondition(context))
                {
                    var suppressOptions = dh.getAttributeModifiedSuppressOptions();
                    if (suppressOptions == AttributedModifiedSuppressOptions.None)
                    {
                        dh.handle(context);
                    }
                    else
                    {
                        // The suppression scope covers only the handler's own work and ends before
                        // the stop checks below.
                        using (AttributeModifiedContext.SuppressByOptions(suppressOptions))
                        {
                            dh.handle(context);
                        }
                    }
                    if (context.StopProcessing)
                    {
                        break;
                    }
                    // A null scope counts as not completing, so the walk moves on.
                    if (dh._directive.Scope()?.CompletesProcessing() == true)
                    {
                        break;
                    }
                }
                dh = dh._next;
            }
        }

        protected virtual bool checkCondition(IRuntimeDirectiveContext context, EntityData entityData = null, EntityData rightSideEntityData = null)
        {
            Condition condition  = _directive.Condition();
            bool      evaluation = true;
            // Callers that pass no entity default to the first one in the context. With no entity
            // at all, or no condition, the result is true.
            if (entityData == null)
            {
                entityData = context.EntityDatas.FirstOrDefault();
            }
            if (entityData != null && condition != null)
            {
                evaluation = ConditionEvaluator.Evaluate(condition, entityData, rightSideEntityData, null, context.NewEntities);
            }
            return evaluation;
        }

        protected abstract void handle(IRuntimeDirectiveContext context);

        protected List<EntityData> resolveEntities(IRuntimeContext context, string path, Condition condition)
        {
            var entities  = new List<EntityData>();
            var contextED = context.EntityDatas.FirstOrDefault();
            // With no context entity the result is an empty list, whatever the path.
            if (contextED == null)
            {
                return entities;
            }
            // An empty path means the context entity itself, and the condition is not applied in
            // this branch.
            if (string.IsNullOrEmpty(path))
            {
                entities.Add(contextED);
            }
            else
            {
                var entityDatas = contextED.ResolveEntities(path);
                foreach (var ed in entityDatas)
                {
                    if (condition == null || new ConditionEvaluator(ed).Evaluate(condition))
                    {
                        entities.Add(ed);
                    }
                }
            }
            return entities;
        }

        protected AttributedModifiedSuppressOptions getAttributeModifiedSuppressOptions()
        {
            var executionOptions = _directive.ExecutionOptions();
            if (!executionOptions.Any())
            {
                return AttributedModifiedSuppressOptions.None;
            }
            var suppressOption = executionOptions.FirstOrDefault(eo => eo is hub.definition.execution.SuppressAttributeNotificationsExecutionOption) as hub.definition.execution.SuppressAttributeNotificationsExecutionOption;
            if (suppressOption == null)
            {
                return AttributedModifiedSuppressOptions.None;
            }
            var options = AttributedModifiedSuppressOptions.None;
            // Each enum member name is looked up as a bool property on the option, and every one
            // set to true is OR-ed into the result. For example, an option with two member names
            // set to true yields the union of those two flags.
            var names   = Enum.GetNames(typeof(AttributedModifiedSuppressOptions));
            foreach (var name in names)
            {
                if (suppressOption.Properties.BoolOrDefault(name, false) == true)
                {
                    options |= (AttributedModifiedSuppressOptions) Enum.Parse(typeof(AttributedModifiedSuppressOptions), name);
                }
            }
            return options;
        }
    }
}
