/*
 * Decides whether any entity reached from the context's entity data along a link path has an id in
 * a LinkCondition's target range. It returns false when the path is empty, when a from-range is
 * set, or when the context has no entity data. Otherwise it builds the target id set and checks
 * the entities resolved along the path.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.expression;
using alnevan.galnelio.utility;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.hub.condition;

public static class LinkConditionEvaluator
{
    public static bool Evaluate(LinkCondition linkCondition, ConditionEvaluatorContext context)
    {
        if (string.IsNullOrEmpty(linkCondition?.Path()) || linkCondition.FromEntityRange()?.Any() == true || context?.EntityData == null)
            return false;

        HashSet<long> toEntityRange = null;
        // A single expression in the raw range is evaluated to one id against the entity data,
        // using the default adapter when the context has no resolver. Any other text is parsed as
        // a comma-separated id list.
        if (ExpressionParser.IsSingleExpression(linkCondition.RawToEntityRange()))
        {
            var parser = ExpressionParser.Parse(linkCondition.RawToEntityRange(), null);
            var entityId = parser.EvaluateToLong(context.ParsedExpressionContextResolver == null ? DefaultParsedExpressionContextAdapter.Instance() : context.ParsedExpressionContextResolver.Invoke(), context.EntityData);
            toEntityRange = new HashSet<long> { entityId };
        }
        else
        {
            toEntityRange = linkCondition.ToEntityRange()?.ToHashSetGalnelio();
        }

        if (toEntityRange == null || !toEntityRange.Any())
            return false;

        // Succeeds on the first matching id; a path resolving ids 4 and 9 against targets {9}
        // gives true.
        return context.EntityData.ResolveEntities(linkCondition.Path()).Select(e => e.Id()).Any(id => toEntityRange.Contains(id));
    }
}
