/*
 * Exposes a report expression function, Localize, that turns one string label into localized text
 * through a delegate supplied at construction. The overrides declare exactly one string operand
 * and a string result, so the expression engine accepts only that shape. Evaluation forwards the
 * operand to the delegate and returns its answer.
 */
using DevExpress.XtraReports.Expressions;
using System;
using System.Linq;

namespace alnevan.reporting.devexpress.Generation
{
	public sealed class LocalizeFunction : ReportCustomFunctionOperatorBase
	{
		private Func<string, string> _localizeLabel;

		public LocalizeFunction(Func<string, string> localizeLabel)
		{
			if (localizeLabel == null)
			{
				throw new ArgumentNullException(nameof(localizeLabel));
			}

			_localizeLabel = localizeLabel;
		}

		public override string Name
		{
			get { return "Localize"; }
		}

		public override string FunctionCategory
		{
			get { return "String"; }
		}

		public override string Description
		{
			get { return "Localize a label name from those defined in the Alnevan Application."; }
		}

		public override int MaxOperandCount
		{
			get { return 1; }
		}

		public override int MinOperandCount
		{
			get { return 1; }
		}

		public override bool IsValidOperandCount(int count)
		{
			return count == 1;
		}

		public override bool IsValidOperandType(int operandIndex, int operandCount, Type type)
		{
			return type == typeof(string);
		}

		public override Type ResultType(params Type[] operands)
		{
			return typeof(string);
		}

		public override object Evaluate(params object[] operands)
		{
			// A non-string operand throws on this cast, while a null operand reaches the delegate
			// as null.
			var label = (string)operands[0];
			return _localizeLabel(label);
		}
	}
}
