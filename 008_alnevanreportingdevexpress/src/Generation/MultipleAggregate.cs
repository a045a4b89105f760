/*
 * Defines a custom aggregate, Multiple, that gathers the distinct values of one operand into a
 * set. CreateEvaluationContext gives each evaluation its own HashSet, Process adds the first
 * operand to it, and GetResult returns that set as an IEnumerable. Example: the values 1, 2, 2
 * produce a set holding 1 and 2.
 */
using DevExpress.Data.Filtering;
using System;
using System.Collections.Generic;

namespace alnevan.reporting.devexpress.Generation
{
	public class MultipleAggregate : ICustomAggregateBrowsable
	{
		public string Name
		{
			get { return "Multiple"; }
		}

		public int MinOperandCount
		{
			get { return 1; }
		}

		public int MaxOperandCount
		{
			get { return 1; }
		}

		public string Description
		{
			get { return "Aggregates multiple field values."; }
		}

		Type ICustomAggregate.ResultType(params Type[] operands)
		{
			return typeof(System.Collections.IEnumerable);
		}

		object ICustomAggregate.CreateEvaluationContext()
		{
			return new HashSet<object>();
		}

		bool ICustomAggregate.Process(object context, object[] operands)
		{
			((HashSet<object>)context).Add(operands[0]);
			return false;
		}

		object ICustomAggregate.GetResult(object context)
		{
			return (HashSet<object>)context;
		}

		public bool IsValidOperandCount(int count)
		{
			return true;
		}

		public bool IsValidOperandType(int operandIndex, int operandCount, Type type)
		{
			return true;
		}
	}
}
