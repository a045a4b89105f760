// Stand-in for DevExpress.XtraReports.Expressions: only the members alnevan.reporting.devexpress and kBuilder
// call (custom function base and registry, expression bindings).
using System;
using System.Collections.Generic;
using DevExpress.Data.Filtering;

namespace DevExpress.XtraReports.Expressions
{
    public abstract class ReportCustomFunctionOperatorBase : ICustomFunctionOperatorBrowsable
    {
        public abstract string Name { get; }

        public abstract string FunctionCategory { get; }

        public abstract string Description { get; }

        public abstract int MinOperandCount { get; }

        public abstract int MaxOperandCount { get; }

        public abstract bool IsValidOperandCount(int count);

        public abstract bool IsValidOperandType(int operandIndex, int operandCount, Type type);

        public abstract Type ResultType(params Type[] operands);

        public abstract object Evaluate(params object[] operands);
    }

    public static class CustomFunctions
    {
        private static readonly Dictionary<string, ICustomFunctionOperator> _functions = new Dictionary<string, ICustomFunctionOperator>(StringComparer.OrdinalIgnoreCase);

        /// <summary>A later function of the same name replaces the earlier one.</summary>
        public static void Register(params ICustomFunctionOperator[] functions)
        {
            lock (_functions)
            {
                foreach (var function in functions)
                {
                    _functions[function.Name] = function;
                }
            }
        }

        internal static ICustomFunctionOperator Find(string name)
        {
            lock (_functions)
            {
                return _functions.TryGetValue(name, out var function) ? function : null;
            }
        }
    }

    /// <summary>Binds a control property to an expression, evaluated when the control prints.</summary>
    public class ExpressionBinding
    {
        public string PropertyName { get; }

        public string Expression { get; }

        /// <summary>
        /// Unlike DevExpress, whose ExpressionBinding also carries an event name (BeforePrint by
        /// default), this stub keeps only the property name and the expression.
        /// </summary>
        public ExpressionBinding(string propertyName, string expression)
        {
            PropertyName = propertyName;
            Expression = expression;
        }
    }
}
