// Stand-in part of DevExpress reporting: evaluates the expression bindings the reports carry ([Field],
// ?Parameter, 'text', numbers, True/False, + - * /, comparisons, And/Or/Not, Iif, IsNull, IsNullOrEmpty,
// Concat, Upper, Lower, Trim, Len, ToStr, FormatString, the sumCount/sumSum/sumMin/sumMax/sumAvg
// summaries, registered custom functions and registered custom aggregates).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using DevExpress.Data.Filtering;
using DevExpress.XtraReports.Expressions;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.Native
{
    /// <summary>What an expression reads: the report's parameters, the current row and the rows a summary covers.</summary>
    internal sealed class EvaluationContext
    {
        public XtraReport Report { get; set; }

        public object Row { get; set; }

        public IList<object> ScopeRows { get; set; } = Array.Empty<object>();
    }

    internal sealed class ExpressionEvaluator
    {
        private readonly string _text;
        private readonly EvaluationContext _context;
        private int _pos;

        private ExpressionEvaluator(string text, EvaluationContext context)
        {
            _text = text;
            _context = context;
        }

        public static object Evaluate(string expression, EvaluationContext context)
        {
            if (string.IsNullOrWhiteSpace(expression))
            {
                return null;
            }
            var evaluator = new ExpressionEvaluator(expression, context);
            var result = evaluator.parseOr();
            evaluator.skipSpaces();
            if (evaluator._pos < expression.Length)
            {
                throw new FormatException($"Unexpected '{expression.Substring(evaluator._pos)}' in expression '{expression}'.");
            }
            return result;
        }

        private object parseOr()
        {
            var left = parseAnd();
            while (acceptWord("or") || accept("||"))
            {
                var right = parseAnd();
                left = toBool(left) || toBool(right);
            }
            return left;
        }

        private object parseAnd()
        {
            var left = parseComparison();
            while (acceptWord("and") || accept("&&"))
            {
                var right = parseComparison();
                left = toBool(left) && toBool(right);
            }
            return left;
        }

        private object parseComparison()
        {
            var left = parseAdditive();
            foreach (var op in new[] { "==", "!=", "<>", "<=", ">=", "=", "<", ">" })
            {
                if (accept(op))
                {
                    var right = parseAdditive();
                    var order = compare(left, right);
                    switch (op)
                    {
                        case "==":
                        case "=":
                            return order == 0;
                        case "!=":
                        case "<>":
                            return order != 0;
                        case "<=":
                            return order <= 0;
                        case ">=":
                            return order >= 0;
                        case "<":
                            return order < 0;
                        default:
                            return order > 0;
                    }
                }
            }
            return left;
        }

        private object parseAdditive()
        {
            var left = parseMultiplicative();
            while (true)
            {
                if (accept("+"))
                {
                    var right = parseMultiplicative();
                    left = left is string || right is string || !isNumber(left) || !isNumber(right)
                        ? toText(left) + toText(right)
                        : (object)(toNumber(left) + toNumber(right));
                }
                else if (accept("-"))
                {
                    left = toNumber(left) - toNumber(parseMultiplicative());
                }
                else
                {
                    return left;
                }
            }
        }

        private object parseMultiplicative()
        {
            var left = parseUnary();
            while (true)
            {
                if (accept("*"))
                {
                    left = toNumber(left) * toNumber(parseUnary());
                }
                else if (accept("/"))
                {
                    left = toNumber(left) / toNumber(parseUnary());
                }
                else if (accept("%"))
                {
                    left = toNumber(left) % toNumber(parseUnary());
                }
                else
                {
                    return left;
                }
            }
        }

        private object parseUnary()
        {
            if (accept("-"))
            {
                return -toNumber(parseUnary());
            }
            if (acceptWord("not") || accept("!"))
            {
                return !toBool(parseUnary());
            }
            return parsePrimary();
        }

        private object parsePrimary()
        {
            skipSpaces();
            if (_pos >= _text.Length)
            {
                throw new FormatException($"Expression '{_text}' ends too early.");
            }
            var c = _text[_pos];
            if (c == '(')
            {
                _pos++;
                var inner = parseOr();
                expect(")");
                return inner;
            }
            if (c == '\'')
            {
                return readString();
            }
            if (c == '[')
            {
                var end = _text.IndexOf(']', _pos);
                var path = _text.Substring(_pos + 1, end - _pos - 1);
                _pos = end + 1;
                return readField(path);
            }
            if (c == '?')
            {
                _pos++;
                return readParameter(readName());
            }
            if (char.IsDigit(c) || c == '.')
            {
                var start = _pos;
                while (_pos < _text.Length && (char.IsDigit(_text[_pos]) || _text[_pos] == '.'))
                {
                    _pos++;
                }
                return decimal.Parse(_text.Substring(start, _pos - start), CultureInfo.InvariantCulture);
            }
            var name = readName();
            if (name.Length == 0)
            {
                throw new FormatException($"Unexpected '{c}' in expression '{_text}'.");
            }
            if (string.Equals(name, "True", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            if (string.Equals(name, "False", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            if (string.Equals(name, "null", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            expect("(");
            return callFunction(name);
        }

        private object callFunction(string name)
        {
            // Summaries and custom aggregates evaluate their operand once per row of the summary's scope.
            var aggregate = CriteriaOperator.GetCustomAggregate(name);
            if (aggregate != null || name.StartsWith("sum", StringComparison.OrdinalIgnoreCase))
            {
                var operandStart = _pos;
                var rowValues = new List<object>();
                var outer = _context.Row;
                foreach (var row in _context.ScopeRows)
                {
                    _pos = operandStart;
                    _context.Row = row;
                    rowValues.Add(parseOr());
                }
                _context.Row = outer;
                if (_context.ScopeRows.Count == 0)
                {
                    parseOr();
                }
                expect(")");
                return aggregate != null ? runAggregate(aggregate, rowValues) : summarize(name, rowValues);
            }

            var args = new List<object>();
            skipSpaces();
            if (!accept(")"))
            {
                do
                {
                    args.Add(parseOr());
                }
                while (accept(","));
                expect(")");
            }

            switch (name.ToLowerInvariant())
            {
                case "iif":
                    for (var i = 0; i + 1 < args.Count; i += 2)
                    {
                        if (toBool(args[i]))
                        {
                            return args[i + 1];
                        }
                    }
                    return args.Count % 2 == 1 ? args[args.Count - 1] : null;
                case "isnull":
                    return args.Count == 1 ? args[0] == null : args[0] ?? args[1];
                case "isnullorempty":
                    return string.IsNullOrEmpty(toText(args[0]));
                case "concat":
                    return string.Concat(args.Select(toText));
                case "upper":
                    return toText(args[0]).ToUpper(CultureInfo.CurrentCulture);
                case "lower":
                    return toText(args[0]).ToLower(CultureInfo.CurrentCulture);
                case "trim":
                    return toText(args[0]).Trim();
                case "len":
                    return toText(args[0]).Length;
                case "tostr":
                    return toText(args[0]);
                case "formatstring":
                    return string.Format(CultureInfo.CurrentCulture, toText(args[0]), args.Skip(1).ToArray());
            }

            var function = CustomFunctions.Find(name);
            if (function == null)
            {
                throw new FormatException($"Unknown function '{name}' in expression '{_text}'.");
            }
            return function.Evaluate(args.ToArray());
        }

        private static object runAggregate(ICustomAggregate aggregate, List<object> rowValues)
        {
            var context = aggregate.CreateEvaluationContext();
            foreach (var value in rowValues)
            {
                if (aggregate.Process(context, new[] { value }))
                {
                    break;
                }
            }
            return aggregate.GetResult(context);
        }

        private static object summarize(string name, List<object> rowValues)
        {
            var present = rowValues.Where(v => v != null).ToList();
            switch (name.ToLowerInvariant())
            {
                case "sumcount":
                    return present.Count;
                case "sumsum":
                    return present.Sum(toNumber);
                case "summin":
                    return present.Count == 0 ? null : present.Min(toNumber);
                case "summax":
                    return present.Count == 0 ? null : present.Max(toNumber);
                case "sumavg":
                    return present.Count == 0 ? null : present.Average(toNumber);
                case "sumdcount":
                    return present.Distinct().Count();
                default:
                    throw new FormatException($"Unknown summary '{name}'.");
            }
        }

        private object readField(string path)
        {
            if (path.StartsWith("Parameters.", StringComparison.OrdinalIgnoreCase))
            {
                return readParameter(path.Substring("Parameters.".Length));
            }
            return DataRows.GetValue(_context.Row, path);
        }

        private object readParameter(string name)
        {
            var parameter = _context.Report?.Parameters[name];
            if (parameter == null)
            {
                throw new FormatException($"Unknown parameter '{name}' in expression '{_text}'.");
            }
            return parameter.Value;
        }

        private string readString()
        {
            var builder = new StringBuilder();
            _pos++;
            while (true)
            {
                if (_pos >= _text.Length)
                {
                    throw new FormatException($"Unclosed text in expression '{_text}'.");
                }
                if (_text[_pos] == '\'')
                {
                    if (_pos + 1 < _text.Length && _text[_pos + 1] == '\'')
                    {
                        builder.Append('\'');
                        _pos += 2;
                        continue;
                    }
                    _pos++;
                    return builder.ToString();
                }
                builder.Append(_text[_pos++]);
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

        private bool acceptWord(string word)
        {
            skipSpaces();
            var end = _pos + word.Length;
            if (end <= _text.Length && string.Compare(_text, _pos, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) == 0
                && (end == _text.Length || !char.IsLetterOrDigit(_text[end])))
            {
                _pos = end;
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

        private static bool isNumber(object value)
        {
            return value is byte || value is short || value is int || value is long || value is float || value is double || value is decimal;
        }

        private static decimal toNumber(object value)
        {
            return value == null ? 0m : Convert.ToDecimal(value, CultureInfo.InvariantCulture);
        }

        private static bool toBool(object value)
        {
            return value is bool b ? b : value != null && Convert.ToBoolean(value, CultureInfo.InvariantCulture);
        }

        private static string toText(object value)
        {
            return value is IEnumerable list && !(value is string)
                ? string.Join(", ", list.Cast<object>().Select(toText))
                : Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty;
        }

        private static int compare(object left, object right)
        {
            if (left == null || right == null)
            {
                return left == null && right == null ? 0 : (left == null ? -1 : 1);
            }
            if (isNumber(left) && isNumber(right))
            {
                return toNumber(left).CompareTo(toNumber(right));
            }
            if (left is bool || right is bool)
            {
                return toBool(left).CompareTo(toBool(right));
            }
            if (left is IComparable comparable && left.GetType() == right.GetType())
            {
                return comparable.CompareTo(right);
            }
            return string.Compare(toText(left), toText(right), StringComparison.CurrentCulture);
        }
    }
}
