// Stand-in part of DevExpress reporting: evaluates the expression bindings alnevan.reporting.devexpress writes
// ([Field], ?Parameter, 'text', numbers, True/False, ==, +, Iif, sumCount) and the functions and aggregates it
// registers (CustomFunctions, CriteriaOperator.RegisterCustomAggregate). Nothing else of the language is read.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using DevExpress.Data.Filtering;
using DevExpress.XtraReports.Expressions;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.Native
{
    internal sealed class ExpressionEvaluator
    {
        private readonly string _text;
        private readonly XtraReport _report;
        private readonly IList<object> _rows;
        private object _row;
        private int _pos;

        private ExpressionEvaluator(string text, XtraReport report, object row, IList<object> rows)
        {
            _text = text;
            _report = report;
            _row = row;
            _rows = rows;
        }

        /// <summary>The expression's value for one row; a summary or aggregate reads all the rows.</summary>
        public static object Evaluate(string expression, XtraReport report, object row, IList<object> rows)
        {
            var evaluator = new ExpressionEvaluator(expression, report, row, rows);
            var result = evaluator.parseComparison();
            evaluator.skipSpaces();
            if (evaluator._pos < expression.Length)
            {
                throw new FormatException($"Unexpected '{expression.Substring(evaluator._pos)}' in expression '{expression}'.");
            }
            return result;
        }

        private object parseComparison()
        {
            var left = parseSum();
            if (accept("=="))
            {
                var right = parseSum();
                return Equals(left, right) || (left != null && right != null && Convert.ToString(left, CultureInfo.InvariantCulture) == Convert.ToString(right, CultureInfo.InvariantCulture));
            }
            return left;
        }

        private object parseSum()
        {
            var left = parsePrimary();
            while (accept("+"))
            {
                var right = parsePrimary();
                left = left is string || right is string
                    ? Convert.ToString(left, CultureInfo.CurrentCulture) + Convert.ToString(right, CultureInfo.CurrentCulture)
                    : (object)(Convert.ToDecimal(left ?? 0, CultureInfo.InvariantCulture) + Convert.ToDecimal(right ?? 0, CultureInfo.InvariantCulture));
            }
            return left;
        }

        private object parsePrimary()
        {
            skipSpaces();
            var c = _pos < _text.Length ? _text[_pos] : '\0';
            if (c == '\'')
            {
                return readString();
            }
            // Any bracketed path is looked up as a field of the current row. DevExpress resolves
            // [Parameters.Name] to a report parameter, but this stub treats it as a field path
            // like any other.
            if (c == '[')
            {
                var end = _text.IndexOf(']', _pos);
                var path = _text.Substring(_pos + 1, end - _pos - 1);
                _pos = end + 1;
                return DataRows.GetValue(_row, path);
            }
            if (c == '?')
            {
                _pos++;
                var name = readName();
                return (_report.Parameters[name] ?? throw new FormatException($"Unknown parameter '{name}' in expression '{_text}'.")).Value;
            }
            if (char.IsDigit(c))
            {
                return decimal.Parse(readName(), CultureInfo.InvariantCulture);
            }
            var word = readName();
            if (bool.TryParse(word, out var flag))
            {
                return flag;
            }
            if (word.Length == 0 || !accept("("))
            {
                throw new FormatException($"Unexpected '{_text.Substring(_pos)}' in expression '{_text}'.");
            }
            return callFunction(word);
        }

        private object callFunction(string name)
        {
            // sumCount and registered aggregates evaluate their operand once per row.
            var aggregate = CriteriaOperator.GetCustomAggregate(name);
            if (aggregate != null || string.Equals(name, "sumCount", StringComparison.OrdinalIgnoreCase))
            {
                var start = _pos;
                var outer = _row;
                var values = new List<object>();
                foreach (var row in _rows)
                {
                    _pos = start;
                    _row = row;
                    values.Add(parseComparison());
                }
                _row = outer;
                if (_rows.Count == 0)
                {
                    parseComparison();
                }
                expect(")");
                return aggregate == null ? values.Count(v => v != null) : aggregateOf(aggregate, values);
            }

            var args = new List<object>();
            if (!accept(")"))
            {
                do
                {
                    args.Add(parseComparison());
                }
                while (accept(","));
                expect(")");
            }
            if (string.Equals(name, "Iif", StringComparison.OrdinalIgnoreCase))
            {
                // Only three operands are read here, unlike DevExpress, whose Iif also takes more
                // condition and value pairs (Iif(c1, v1, c2, v2, else)); any operand past the
                // third is ignored.
                return args[0] is true ? args[1] : args[2];
            }
            var function = CustomFunctions.Find(name) ?? throw new FormatException($"Unknown function '{name}' in expression '{_text}'.");
            return function.Evaluate(args.ToArray());
        }

        private static object aggregateOf(ICustomAggregate aggregate, List<object> values)
        {
            var context = aggregate.CreateEvaluationContext();
            foreach (var value in values)
            {
                if (aggregate.Process(context, new[] { value }))
                {
                    break;
                }
            }
            return aggregate.GetResult(context);
        }

        private string readString()
        {
            var builder = new StringBuilder();
            for (_pos++; ; _pos++)
            {
                if (_pos >= _text.Length)
                {
                    throw new FormatException($"Unclosed text in expression '{_text}'.");
                }
                if (_text[_pos] == '\'')
                {
                    if (_pos + 1 >= _text.Length || _text[_pos + 1] != '\'')
                    {
                        _pos++;
                        return builder.ToString();
                    }
                    _pos++;
                }
                builder.Append(_text[_pos]);
            }
        }

        private string readName()
        {
            var start = _pos;
            while (_pos < _text.Length && (char.IsLetterOrDigit(_text[_pos]) || _text[_pos] == '_' || _text[_pos] == '.'))
            {
                _pos++;
            }
            return _text.Substring(start, _pos - start);
        }

        private void skipSpaces()
        {
            while (_pos < _text.Length && char.IsWhiteSpace(_text[_pos]))
            {
                _pos++;
            }
        }

        private bool accept(string token)
        {
            skipSpaces();
            if (string.CompareOrdinal(_text, _pos, token, 0, token.Length) == 0)
            {
                _pos += token.Length;
                return true;
            }
            return false;
        }

        private void expect(string token)
        {
            if (!accept(token))
            {
                throw new FormatException($"'{token}' expected at {_pos} in expression '{_text}'.");
            }
        }
    }
}
