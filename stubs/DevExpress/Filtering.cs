// Stand-in for DevExpress.Data.Filtering: only the function and aggregate contracts and the aggregate
// registry that alnevan.reporting.devexpress and kBuilder call. The expression bindings use them through
// ExpressionEvaluator.
using System;
using System.Collections.Generic;

namespace DevExpress.Data.Filtering
{
    public interface ICustomFunctionOperator
    {
        string Name { get; }

        Type ResultType(params Type[] operands);

        object Evaluate(params object[] operands);
    }

    public interface ICustomFunctionOperatorBrowsable : ICustomFunctionOperator
    {
    }

    public interface ICustomAggregate
    {
        string Name { get; }

        Type ResultType(params Type[] operands);

        object CreateEvaluationContext();

        /// <summary>Takes one row's operands; true stops the aggregation early.</summary>
        bool Process(object context, object[] operands);

        object GetResult(object context);
    }

    public interface ICustomAggregateBrowsable : ICustomAggregate
    {
    }

    public abstract class CriteriaOperator
    {
        private static readonly Dictionary<string, ICustomAggregate> _aggregates = new Dictionary<string, ICustomAggregate>(StringComparer.OrdinalIgnoreCase);

        /// <summary>A later aggregate of the same name replaces the earlier one.</summary>
        public static void RegisterCustomAggregate(ICustomAggregate customAggregate)
        {
            lock (_aggregates)
            {
                _aggregates[customAggregate.Name] = customAggregate;
            }
        }

        internal static ICustomAggregate GetCustomAggregate(string name)
        {
            lock (_aggregates)
            {
                return _aggregates.TryGetValue(name, out var aggregate) ? aggregate : null;
            }
        }
    }
}
