/*
 * Evaluates trees of Conditional rules against a data context and flattens those trees for
 * display. The ConditionsMet overloads walk a list in order, resolve each leaf's value (an entity
 * attribute, an object field or property, the current workflow step, a script result or the
 * context itself) and pass it to EvaluateValue. EvaluateValue applies the operator with its own
 * rules for null, empty, numeric, date and list values, and calls resolveValueType to pick the
 * numeric kind for ordering operators. The entity-only overload combines results differently and
 * also reports whether the last leaf's attribute or step existed. GetFilters lazily turns the same
 * tree into a flat sequence through a caller-supplied converter. All members are static and share
 * no state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using alnevan.galnelio.entity;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.utility;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.script;
using alnevan.galnelio.condition;
using alnevan.galnelio.workflow;

namespace alnevan.galnelio.condition
{
    public class ConditionHelper
    {
        /// <summary>
        /// Leaf name that the entity-only overload treats as the workflow step instead of an
        /// attribute; the general overload uses ConditionalType.Step for the same purpose.
        /// </summary>
        public const string WORKFLOW_CURRENTSTEP = "WorkflowCurrentStep";

        /// <summary>
        /// Supplies entity.GetAttribute as the attribute resolver and otherwise behaves exactly
        /// like the overload below.
        /// </summary>
        public static bool ConditionsMet(object dataContext, IEnumerable<Conditional> conditions, EvaluateScriptConditionalHandler evaluateScriptConditional = null)
        {
            return ConditionsMet(dataContext, conditions, (Entity entity, string attributeName) =>
            {
                return entity.GetAttribute(attributeName);
            }, evaluateScriptConditional);
        }

        /// <summary>
        /// Walks the conditions in order with a running result that starts true. Leaves and And
        /// groups chain as AND, and the walk stops at the first false. An Or entry ends the walk
        /// with true if everything so far was met; otherwise it replaces the result with its
        /// children's outcome. Example: [A false, Or{B}] yields B's result, while [A true, Or{B}]
        /// yields true without evaluating B. evaluateScriptConditional must be supplied whenever a
        /// Script leaf can be reached, because it is invoked without a null check.
        /// </summary>
        public static bool ConditionsMet(object dataContext, IEnumerable<Conditional> conditions, Func<Entity, string, EntityAttribute> onResolveAttribute, EvaluateScriptConditionalHandler evaluateScriptConditional = null)
        {
            if (conditions == null) // no conditions defined, display element
            {
                return true;
            }

            // An empty, non-null list never enters the loop and so returns true.
            var met = true;
            foreach (var conditional in conditions)
            {
                if (conditional.Type == ConditionalType.Or)
                {
                    // Reaching an Or with met still true means the preceding chain already
                    // succeeded, so the alternative is skipped and the result stays true.
                    if (met)
                    {
                        break;
                    }
                    // met can only be false here after a failed leaf; a failed And group breaks
                    // out of the loop before any Or is reached.
                    met = ConditionsMet(dataContext, conditional.Conditionals, onResolveAttribute, evaluateScriptConditional);
                    continue;
                }
                else if (conditional.Type == ConditionalType.And || conditional.Type == ConditionalType.NotIsNullOrEmpty)
                {
                    // NotIsNullOrEmpty is grouped exactly like And: all of its children must hold.
                    if (met == false)
                    {
                        break;
                    }
                    // A false group result ends the walk, so no later Or can rescue a failed And
                    // group.
                    met = met && ConditionsMet(dataContext, conditional.Conditionals, onResolveAttribute, evaluateScriptConditional);
                    if (!met)
                    {
                        break;
                    }
                    continue;
                }

                // A leaf that follows a failed leaf is not evaluated; the result stays false.
                if (met == false)
                {
                    break;
                }

                // Skipping an unnamed leaf leaves the running result unchanged, so it neither
                // passes nor fails the chain.
                if (conditional.Type == ConditionalType.Attribute && string.IsNullOrEmpty(conditional.Name))
                {
                    // handle a weird case, don't know how this happened...
                    continue;
                }
                if (conditional.Type == ConditionalType.Property && string.IsNullOrEmpty(conditional.Name))
                {
                    // handle a weird case, don't know how this happened...
                    continue;
                }

                // Any conditional type not handled below leaves value null and is judged by
                // EvaluateValue's null rules.
                object value = null;

                // Stays null unless the context is an Entity, so declared-type ordering
                // comparisons apply only to entity attributes.
                EntityAttribute attribute = null;
                if (conditional.Type == ConditionalType.Attribute)
                {
                    if (dataContext is Entity)
                    {
                        var entity = dataContext as Entity;
                        attribute = onResolveAttribute(entity, conditional.Name);
                        value = attribute == null ? null : attribute.Value;
                    }
                    else
                    {
                        // Contexts that are not entities are read through DataHelper by the leaf's
                        // name.
                        value = DataHelper.GetFieldValueFromObject(dataContext, conditional.Name);
                    }
                }
                else if (conditional.Type == ConditionalType.Property)
                {
                    value = dataContext.GetPropertyValue(conditional.Name);
                    // A list becomes "true" when it has items and null when it is empty, so
                    // IsEmpty and IsNotEmpty test its count; an empty list makes IsEmpty true.
                    if (value != null && value is IList)
                    {
                        value = (value as IList).Count > 0 ? "true" : null;
                    }
                }
                else if (conditional.Type == ConditionalType.Step)
                {
                    var entity = dataContext as Entity;
                    // Only the first workflow context's step is compared. A non-entity context or
                    // an entity with no workflow yields an empty string, which IsEmpty counts as
                    // empty and Equals compares as "".
                    if (entity != null && entity.WorkflowContexts.Any())
                    {
                        value = entity.WorkflowContexts[0].StepName;
                    }
                    else
                    {
                        value = string.Empty;
                    }
                }
                else if (conditional.Type == ConditionalType.Script)
                {
                    // The handler's result is compared like any other value through its text; a
                    // bool true becomes "True" and so passes Equals with Value "true".
                    value = evaluateScriptConditional(conditional);
                }
                else if (conditional.Type == ConditionalType.Literal)
                {
                    // Literal compares the context object itself, through its ToString text for
                    // the string operators.
                    value = dataContext;
                }

                // The attribute is passed so ordering operators use its declared data type; it is
                // null for every leaf that is not an entity attribute.
                met = EvaluateValue(value, conditional, attribute);
            }

            return met;
        }

        /// <summary>
        /// Entity-only variant that evaluates every entry without stopping early. Leaves and And
        /// groups are ANDed into the running result, while an Or group is ORed into it. So [A
        /// false, Or{B true}] gives true, but [Or{B true}, A false] gives false. exist reports
        /// whether the last leaf at this level found its attribute or workflow step; it starts true
        /// and nested groups do not change it. Leaves are identified by name only, whatever their
        /// type.
        /// </summary>
        public static bool ConditionsMet(Entity entity, IEnumerable<Conditional> conditionals, out bool exist)
        {
            exist = true;

            if (conditionals == null)
            {
                // no conditions defined, display element
                return true;
            }

            var met = true;
            foreach (var cond in conditionals)
            {
                if (cond.Type == ConditionalType.And || cond.Type == ConditionalType.NotIsNullOrEmpty)
                {
                    var execute = true;
                    // The non-short-circuit & always runs the recursion. A group also fails when
                    // its own last leaf was missing (execute) or when the last leaf before it at
                    // this level was missing (exist).
                    met &= ConditionsMet(entity, cond.Conditionals, out execute) & execute & exist;
                }
                else if (cond.Type == ConditionalType.Or)
                {
                    var execute = true;
                    // An Or group can turn a false result true only when its children pass, their
                    // last leaf exists and the last leaf before it at this level exists.
                    met |= ConditionsMet(entity, cond.Conditionals, out execute) & execute & exist;
                }
                else if (cond.Name == WORKFLOW_CURRENTSTEP)
                {
                    if (entity.WorkflowContexts.Any())
                    {
                        var context = entity.WorkflowContexts[0];
                        exist = true;
                        met &= EvaluateValue(context.StepName, cond);
                    }
                    else
                    {
                        // A missing workflow forces false outright, though a later Or may still
                        // raise it.
                        exist = false;
                        met = false;
                    }
                }
                else
                {
                    // No attribute is passed to EvaluateValue here, so ordering operators infer
                    // the numeric kind from the value's text.
                    var attribute = entity.GetAttribute(cond.Name);
                    if (attribute == null)
                    {
                        exist = false;
                        met = false;
                    }
                    else
                    {
                        exist = true;
                        met &= EvaluateValue(attribute.Value, cond);
                    }
                }
            }
            return met;
        }

        /// <summary>
        /// Kinds of comparison chosen by resolveValueType for the ordering operators; Default makes
        /// those operators return false.
        /// </summary>
        private enum ResolvedType
        {
            Default = 0,
            Decimal = 1,
            Long = 2,
            Integer = 3,
            DateTime = 4,
        }

        /// <summary>
        /// Picks the numeric or date kind used by the ordering operators. The attribute's declared
        /// data type wins when an attribute is supplied. Any data type other than Currency, Number,
        /// Integer, or Date and DateTime holding a DateTime yields Default, so the comparison
        /// returns false.
        /// </summary>
        private static ResolvedType resolveValueType(EntityAttribute attribute, object rawValue, string value, Conditional condition)
        {
            var type = ResolvedType.Default;
            if (attribute != null)
            {
                switch (attribute.DataType)
                {
                    case EntityAttributeDataType.Currency:
                    case EntityAttributeDataType.Number:
                        type = ResolvedType.Decimal;
                        break;

                    case EntityAttributeDataType.Integer:
                        type = ResolvedType.Long;
                        break;

                    case EntityAttributeDataType.Date:
                    case EntityAttributeDataType.DateTime:
                        type = rawValue is DateTime ? ResolvedType.DateTime : ResolvedType.Default;
                        break;
                }
            }
            else
            {
                // Without an attribute, decimal is tried first, so any numeric text such as "42"
                // resolves to Decimal. value is never null here because EvaluateValue returns
                // earlier for null values.
                decimal decimalValue;
                if (rawValue is decimal || decimal.TryParse(value.ToString(), out decimalValue))
                {
                    type = ResolvedType.Decimal;
                }
                else
                {
                    long longValue;
                    if (rawValue is long || long.TryParse(value, out longValue))
                    {
                        type = ResolvedType.Long;
                    }
                    else
                    {
                        int intValue;
                        if (rawValue is int || int.TryParse(value, out intValue))
                        {
                            type = ResolvedType.Integer;
                        }
                        else
                        {
                            // Otherwise only a DateTime raw value gets a kind; text that fails
                            // every numeric parse stays Default.
                            if (rawValue is DateTime)
                            {
                                type = ResolvedType.DateTime;
                            }
                        }
                    }
                }
            }
            return type;
        }

        /// <summary>
        /// Applies condition.Operator to the leaf value, comparing its ToString text except where a
        /// DateTime, an EntitySet or a declared attribute type calls for more. The order of checks
        /// matters. IsEmpty and IsNotEmpty run before the null check, so EntitySets and blank
        /// strings are handled. IsTrue and IsFalse treat null or empty as false. A null value then
        /// gets fixed answers, and only non-null values reach the typed and string comparisons.
        /// </summary>
        private static bool EvaluateValue(object rawValue, Conditional condition, EntityAttribute attribute = null)
        {
            var value = rawValue != null ? rawValue.ToString() : null;
            if (condition.Operator == OperatorType.IsEmpty)
            {
                // if the value is an EntitySet, check to see if there are any entities...
                if (rawValue is EntitySet)
                {
                    return (rawValue as EntitySet).Entities.Any() == false;
                }
                else
                {
                    // A condition.Value of "false" in any case inverts the test: IsEmpty with
                    // Value "false" is true for "abc" and false for "  ". Any other or missing
                    // Value keeps the plain meaning, and whitespace-only text counts as empty.
                    var useString = string.IsNullOrEmpty(condition.Value) || condition.Value.ToLower() != "false";
                    return (string.IsNullOrWhiteSpace(value) ? useString : !useString);
                }
            }
            else if (condition.Operator == OperatorType.IsNotEmpty)
            {
                // if the value is an EntitySet, check to see if there are any entities...
                if (rawValue is EntitySet)
                {
                    return (rawValue as EntitySet).Entities.Any();
                }
                else
                {
                    // Mirror of IsEmpty, with the same "false" inversion and the same whitespace
                    // rule.
                    var useString = string.IsNullOrEmpty(condition.Value) || condition.Value.ToLower() != "false";
                    return (string.IsNullOrWhiteSpace(value) ? !useString : useString);
                }
            }

            if (condition.Operator == OperatorType.IsFalse)
            {
                // Null or empty counts as false. Other values go through Convert.ToBoolean, so
                // "True" or a nonzero number counts as true, and text such as "yes" throws
                // FormatException.
                return (rawValue == null || string.IsNullOrEmpty(rawValue.ToString()) ? true : !Convert.ToBoolean(rawValue));
            }
            else if (condition.Operator == OperatorType.IsTrue)
            {
                return (rawValue == null || string.IsNullOrEmpty(rawValue.ToString()) ? false : Convert.ToBoolean(rawValue));
            }


            // Fixed answers for a null value: Equals returns false and DoesNotEqual returns true,
            // IsNull holds, IsNotNull, In and NotIn fail, and any other operator, including
            // ordering and Contains, returns true.
            if (value == null)
            {
                switch (condition.Operator)
                {
                    case OperatorType.Equals:
                        return condition.Operator == OperatorType.IsEmpty || condition.Operator == OperatorType.IsNull;

                    case OperatorType.DoesNotEqual:
                        return condition.Operator != OperatorType.IsEmpty && condition.Operator != OperatorType.IsNull;

                    case OperatorType.IsEmpty:
                        return true;

                    case OperatorType.IsNotEmpty:
                        return false;

                    case OperatorType.IsNull:
                        return true;

                    case OperatorType.IsNotNull:
                        return false;

                    case OperatorType.In:
                        return false;

                    case OperatorType.NotIn:
                        return false;
                }
                return true;
            }

            switch (condition.Operator)
            {
                case OperatorType.IsGreaterThan:
                    // With an Integer attribute, "7" against Value "10" compares the numbers 7 >
                    // 10 and gives false. Convert throws FormatException when either side is not
                    // numeric, and a null Value converts to 0.
                    switch (resolveValueType(attribute, rawValue, value, condition))
                    {
                        case ResolvedType.Decimal:
                            var otherDec = Convert.ToDecimal(value);
                            var compareDec = Convert.ToDecimal(condition.Value);
                            return otherDec > compareDec;

                        case ResolvedType.Long:
                            var otherLong = Convert.ToInt64(value);
                            var compareLong = Convert.ToInt64(condition.Value);
                            return otherLong > compareLong;

                        case ResolvedType.Integer:
                            int otherInt = Convert.ToInt32(value);
                            int compareInt = Convert.ToInt32(condition.Value);
                            return otherInt > compareInt;

                        case ResolvedType.DateTime:
                            var otherDate = (DateTime)rawValue;
                            DateTime compareDate = DateTime.MinValue;
                            // Dates compare by calendar day only, so times are ignored; a Value
                            // that does not parse makes the comparison false.
                            return (DateTime.TryParse(condition.Value, out compareDate) ? otherDate.Date > compareDate.Date : false);
                    }
                    return false;

                case OperatorType.IsGreaterThanOrEqualTo:
                    // Same kind resolution, exceptions and day-only date rule as IsGreaterThan,
                    // using >= instead.
                    switch (resolveValueType(attribute, rawValue, value, condition))
                    {
                        case ResolvedType.Decimal:
                            var otherDec = Convert.ToDecimal(value);
                            var compareDec = Convert.ToDecimal(condition.Value);
                            return otherDec >= compareDec;

                        case ResolvedType.Long:
                            var otherLong = Convert.ToInt64(value);
                            var compareLong = Convert.ToInt64(condition.Value);
                            return otherLong >= compareLong;

                        case ResolvedType.Integer:
                            int otherInt = Convert.ToInt32(value);
                            int compareInt = Convert.ToInt32(condition.Value);
                            return otherInt >= compareInt;

                        case ResolvedType.DateTime:
                            var otherDate = (DateTime)rawValue;
                            DateTime compareDate = DateTime.MinValue;
                            return (DateTime.TryParse(condition.Value, out compareDate) ? otherDate.Date >= compareDate.Date : false);
                    }
                    return false;

                case OperatorType.IsLessThan:
                    // Same rules again with <; a Default kind, such as a Date attribute holding
                    // text, returns false.
                    switch (resolveValueType(attribute, rawValue, value, condition))
                    {
                        case ResolvedType.Decimal:
                            var otherDec = Convert.ToDecimal(value);
                            var compareDec = Convert.ToDecimal(condition.Value);
                            return otherDec < compareDec;

                        case ResolvedType.Long:
                            var otherLong = Convert.ToInt64(value);
                            var compareLong = Convert.ToInt64(condition.Value);
                            return otherLong < compareLong;

                        case ResolvedType.Integer:
                            int otherInt = Convert.ToInt32(value);
                            int compareInt = Convert.ToInt32(condition.Value);
                            return otherInt < compareInt;

                        case ResolvedType.DateTime:
                            var otherDate = (DateTime)rawValue;
                            DateTime compareDate = DateTime.MinValue;
                            return (DateTime.TryParse(condition.Value, out compareDate) ? otherDate.Date < compareDate.Date : false);
                    }
                    return false;

                case OperatorType.IsLessThanOrEqualTo:
                    // Same rules with <=; only the comparison operator differs from the three
                    // cases above.
                    switch (resolveValueType(attribute, rawValue, value, condition))
                    {
                        case ResolvedType.Decimal:
                            var otherDec = Convert.ToDecimal(value);
                            var compareDec = Convert.ToDecimal(condition.Value);
                            return otherDec <= compareDec;

                        case ResolvedType.Long:
                            var otherLong = Convert.ToInt64(value);
                            var compareLong = Convert.ToInt64(condition.Value);
                            return otherLong <= compareLong;

                        case ResolvedType.Integer:
                            int otherInt = Convert.ToInt32(value);
                            int compareInt = Convert.ToInt32(condition.Value);
                            return otherInt <= compareInt;

                        case ResolvedType.DateTime:
                            var otherDate = (DateTime)rawValue;
                            DateTime compareDate = DateTime.MinValue;
                            return (DateTime.TryParse(condition.Value, out compareDate) ? otherDate.Date <= compareDate.Date : false);
                    }
                    return false;

                case OperatorType.Equals:
                    // Equals is case-insensitive through ToLower, so "Open" matches "OPEN"; a null
                    // Value never matches.
                    if (condition.Value == null)
                    {
                        return false;
                    }
                    if (rawValue is DateTime)
                    {
                        DateTime currentValue = (DateTime)rawValue;
                        DateTime compare = DateTime.MinValue;
                        return (DateTime.TryParse(condition.Value, out compare) ? currentValue.Date == compare.Date : false);
                    }
                    return value.ToLower() == condition.Value.ToLower();

                case OperatorType.DoesNotEqual:
                    // The DateTime check runs before the null check, so a DateTime value with a
                    // null or unparseable Value returns false rather than true.
                    if (rawValue is DateTime)
                    {
                        DateTime currentValue = (DateTime)rawValue;
                        DateTime compare = DateTime.MinValue;
                        return (DateTime.TryParse(condition.Value, out compare) ? currentValue.Date != compare.Date : false);
                    }
                    if (condition.Value == null)
                    {
                        return true;
                    }
                    return value.ToLower() != condition.Value.ToLower();

                case OperatorType.IsNull:
                    return false;

                case OperatorType.IsNotNull:
                    return true;

                case OperatorType.IsEmpty:
                    return false;

                case OperatorType.IsNotEmpty:
                    return true;

                case OperatorType.Contains:
                    if (condition.Value == null)
                    {
                        return false;
                    }
                    // Contains is a case-sensitive substring test, unlike Equals.
                    return value.Contains(condition.Value);

                case OperatorType.DoesNotContain:
                    if (condition.Value == null)
                    {
                        return true;
                    }
                    return !value.Contains(condition.Value);

                case OperatorType.In:
                    if (condition.Value == null)
                    {
                        return false;
                    }
                    // The list is split on commas without trimming and matched exactly and
                    // case-sensitively: Value "a, b" yields "a" and " b", so the value "b" is not
                    // In it.
                    string comparison = condition.Value.Split(',').FirstOrDefault(v => v.Equals(value));
                    return comparison != null && comparison.Equals(value) ? true : false;

                case OperatorType.NotIn:
                    if (condition.Value == null)
                    {
                        return true;
                    }
                    string not = condition.Value.Split(',').FirstOrDefault(v => v.Equals(value));
                    // True unless some list item equals the value exactly, with the same
                    // untrimmed, case-sensitive matching as In.
                    return not != null && not.Equals(value) ? false : true;

                case OperatorType.ContainedIn:
                    if (condition.Value == null)
                    {
                        return false;
                    }
                    // Passes when the value contains any list item as a substring; "abc" is
                    // ContainedIn "x,bc". An empty item, produced by "a,,b" or a trailing comma,
                    // matches every value.
                    var containedList = condition.Value.Split(',');
                    return evaluateContainedIn(value, containedList);

                case OperatorType.NotContainedIn:
                    if (condition.Value == null)
                    {
                        return true;
                    }
                    var notContainedList = condition.Value.Split(',');
                    // Fails as soon as the value contains any item, so an empty item makes every
                    // value fail.
                    return evaluateNotContainedIn(value, notContainedList);
            }

            // Any operator not handled above passes.
            return true;
        }

        /// <summary>
        /// Returns true on the first item found inside value as a substring; a null or empty array
        /// returns false.
        /// </summary>
        private static bool evaluateContainedIn(string value, string[] values)
        {
            if (values != null && values.Any())
            {
                foreach (string compareValue in values)
                {
                    if (value.Contains(compareValue))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false on the first item found inside value; a null or empty array returns true.
        /// </summary>
        private static bool evaluateNotContainedIn(string value, string[] values)
        {
            if (values != null && values.Any())
            {
                foreach (string compareValue in values)
                {
                    if (value.Contains(compareValue))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Lazily flattens a conditional tree into a sequence of T, calling converter(leaf, indent,
        /// previous) for each leaf in order; nothing runs until the result is enumerated. And and
        /// Or groups emit nothing themselves. Their children are recursed with indent + 1 when
        /// there are two or more, and at the same indent otherwise. The group's type becomes
        /// previous for its children and for later siblings at this level. NotIsNullOrEmpty is
        /// converted like a leaf.
        /// </summary>
        public static IEnumerable<T> GetFilters<T>(List<Conditional> conditionals,
                                                   int indent,
                                                   ConditionalType? previous,
                                                   Func<Conditional, int, ConditionalType?, T> converter
                                                  ) where T : class
        {
            for (int i = 0; i < conditionals.Count; i++)
            {
                var conditional = conditionals[i];

                if (conditional.Type == ConditionalType.And || conditional.Type == ConditionalType.Or)
                {
                    previous = conditional.Type;
                    // Only a group with two or more children is indented, so Or{A} yields A at the
                    // parent's indent with previous Or.
                    if (conditional.Conditionals.Count > 1) {
                        var filters = GetFilters<T>(conditional.Conditionals, indent + 1, conditional.Type, converter);
                        foreach (T filter in filters)
                        {
                            yield return filter;
                        }
                    }
                    else {
                        var filters = GetFilters<T>(conditional.Conditionals, indent, conditional.Type, converter);
                        foreach (T filter in filters)
                        {
                            yield return filter;
                        }

                    }
                }
                else
                {
                    // An IsNull leaf followed by an Or whose first child is DoesNotEqual is
                    // collapsed. Only that first child is converted, with this level's indent and
                    // previous, and i skips the Or so its remaining children are not emitted.
                    if (i + 1 < conditionals.Count &&
                        conditional.Operator == OperatorType.IsNull &&
                        conditionals[i + 1].Type == ConditionalType.Or &&
                        conditionals[i + 1].Conditionals.Count > 0 &&
                        conditionals[i + 1].Conditionals[0].Operator == OperatorType.DoesNotEqual)
                    {
                        conditional = conditionals[i + 1].Conditionals[0];
                        i += 1;
                    }
                    yield return converter(conditional, indent, previous);
                }
            }
        }
    }
}
