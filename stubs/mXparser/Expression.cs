// Stand-in for mXparser (org.mariuszgromada.math.mxparser): only the members this project calls.
// A small recursive-descent evaluator of arithmetic expressions: numbers, + - * / # (modulo) ^,
// ! (factorial), parentheses, unary signs, the constants pi and e, and the functions abs, round,
// root, log, ln, sqrt, min, max, floor, ceil, sin, cos, tan (radians) and mod. As in mXparser, calculate() gives NaN for an expression it cannot read.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace org.mariuszgromada.math.mxparser
{
    public class Expression
    {
        private readonly string _expressionString;
        private string _text;
        private int _pos;

        public Expression(string expressionString)
        {
            _expressionString = expressionString ?? string.Empty;
        }

        public string getExpressionString()
        {
            return _expressionString;
        }

        public double calculate()
        {
            _text = _expressionString;
            _pos = 0;
            try
            {
                double value = parseSum();
                skipSpaces();
                return _pos == _text.Length ? value : double.NaN;
            }
            catch (FormatException)
            {
                return double.NaN;
            }
        }

        private double parseSum()
        {
            double value = parseProduct();
            while (true)
            {
                if (take('+')) value += parseProduct();
                else if (take('-')) value -= parseProduct();
                else return value;
            }
        }

        private double parseProduct()
        {
            double value = parseUnary();
            while (true)
            {
                if (take('*')) value *= parseUnary();
                else if (take('/')) value /= parseUnary();
                else if (take('#')) value %= parseUnary();
                else return value;
            }
        }

        private double parseUnary()
        {
            if (take('-')) return -parseUnary();
            if (take('+')) return parseUnary();
            return parsePower();
        }

        // Power binds tighter than a sign on its left and is right-associative: -2^2 = -4, 2^3^2 = 512.
        // The factorial binds tighter still: 2^3! = 64; it is NaN but for a whole number from 0.
        private double parsePower()
        {
            double value = parseAtom();
            while (take('!'))
            {
                double product = value >= 0 && value == Math.Floor(value) ? 1 : double.NaN;
                for (int i = 2; i <= value && product < double.PositiveInfinity; i++) product *= i;
                value = product;
            }
            if (take('^')) return Math.Pow(value, parseUnary());
            return value;
        }

        private double parseAtom()
        {
            skipSpaces();
            if (take('('))
            {
                double inner = parseSum();
                expect(')');
                return inner;
            }
            if (_pos < _text.Length && (char.IsDigit(_text[_pos]) || _text[_pos] == '.'))
            {
                return parseNumber();
            }
            if (_pos < _text.Length && char.IsLetter(_text[_pos]))
            {
                int start = _pos;
                while (_pos < _text.Length && (char.IsLetterOrDigit(_text[_pos]) || _text[_pos] == '_')) _pos++;
                string name = _text.Substring(start, _pos - start);
                if (take('('))
                {
                    var arguments = new List<double>();
                    if (!take(')'))
                    {
                        do arguments.Add(parseSum()); while (take(','));
                        expect(')');
                    }
                    return callFunction(name, arguments);
                }
                switch (name)
                {
                    case "pi": return Math.PI;
                    case "e": return Math.E;
                }
            }
            throw new FormatException("Unexpected input at " + _pos);
        }

        private double parseNumber()
        {
            int start = _pos;
            while (_pos < _text.Length && (char.IsDigit(_text[_pos]) || _text[_pos] == '.')) _pos++;
            if (_pos < _text.Length && (_text[_pos] == 'e' || _text[_pos] == 'E')
                && _pos + 1 < _text.Length && (char.IsDigit(_text[_pos + 1]) || _text[_pos + 1] == '-' || _text[_pos + 1] == '+'))
            {
                _pos += 2;
                while (_pos < _text.Length && char.IsDigit(_text[_pos])) _pos++;
            }
            double value;
            if (!double.TryParse(_text.Substring(start, _pos - start), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                throw new FormatException("Bad number at " + start);
            }
            return value;
        }

        // root(n, x) is the n-th root of x and log(b, x) the base-b logarithm of x, in mXparser's order.
        private static double callFunction(string name, List<double> a)
        {
            // Any other name, such as exp, which mXparser knows, throws here, so calculate gives
            // NaN for it.
            switch (name)
            {
                case "abs" when a.Count == 1: return Math.Abs(a[0]);
                case "sqrt" when a.Count == 1: return Math.Sqrt(a[0]);
                case "ln" when a.Count == 1: return Math.Log(a[0]);
                case "log10" when a.Count == 1: return Math.Log10(a[0]);
                case "log" when a.Count == 2: return Math.Log(a[1]) / Math.Log(a[0]);
                case "floor" when a.Count == 1: return Math.Floor(a[0]);
                case "ceil" when a.Count == 1: return Math.Ceiling(a[0]);
                case "sin" when a.Count == 1: return Math.Sin(a[0]);
                case "cos" when a.Count == 1: return Math.Cos(a[0]);
                case "tan" when a.Count == 1: return Math.Tan(a[0]);
                case "mod" when a.Count == 2: return a[0] % a[1];
                case "round" when a.Count == 2: return Math.Round(a[0], (int)a[1], MidpointRounding.AwayFromZero);
                case "root" when a.Count == 2:
                    if (a[1] < 0 && Math.Abs(a[0] % 2) == 1) return -Math.Pow(-a[1], 1.0 / a[0]);
                    return Math.Pow(a[1], 1.0 / a[0]);
                case "min" when a.Count > 0: { double m = a[0]; foreach (var x in a) m = Math.Min(m, x); return m; }
                case "max" when a.Count > 0: { double m = a[0]; foreach (var x in a) m = Math.Max(m, x); return m; }
            }
            throw new FormatException("Unknown function " + name + "/" + a.Count);
        }

        private void skipSpaces()
        {
            while (_pos < _text.Length && char.IsWhiteSpace(_text[_pos])) _pos++;
        }

        private bool take(char c)
        {
            skipSpaces();
            if (_pos < _text.Length && _text[_pos] == c)
            {
                _pos++;
                return true;
            }
            return false;
        }

        private void expect(char c)
        {
            if (!take(c)) throw new FormatException("Expected '" + c + "' at " + _pos);
        }
    }
}
