/*
 * Turns an arithmetic string into a decimal and never lets an evaluation error escape; every
 * failure yields zero. DetectException is checked first, so a literal division by zero returns 0
 * without being evaluated. Expressions using ^, round, root, log or abs go to the mxparser engine.
 * Everything else goes to DataTable.Compute, falling back to mxparser if that throws
 * EvaluateException.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using org.mariuszgromada.math.mxparser;

using alnevan.galnelio.hub.definition.variable;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.directive.variable
{
    public static class ExpressionEvaluator
    {
        public static decimal Evaluate(string stringExpression, ExpressionEngineType engineType = ExpressionEngineType.Default)
        {
            var result = default(decimal);
            try
            {
                // Returns the default 0 here rather than letting an engine throw or produce
                // infinity.
                if (DetectException(stringExpression)) return result;


                // Only Default is upgraded. An explicit Scientific or other engine choice is kept
                // as given.
                if (engineType == ExpressionEngineType.Default && _scientificExpressionRegex.IsMatch(stringExpression))
                    engineType = ExpressionEngineType.Scientific;

                if (engineType == ExpressionEngineType.Scientific)
                {
                    var expression = new Expression(stringExpression);
                    var expressionResult = expression.calculate();
                    // An invalid mxparser result, such as NaN, leaves result at 0.
                    if (expressionResult.IsValid())
                        result = Convert.ToDecimal(expressionResult);
                }
                else
                {
                    var dataTable = new DataTable();
                    var resultObject = dataTable.Compute(stringExpression, "");
                    // A null computation, such as from an empty expression column, becomes 0
                    // instead of failing the conversion.
                    result = resultObject != DBNull.Value ? Convert.ToDecimal(resultObject) : decimal.Zero;
                }
            }
            catch (EvaluateException)
            {
                // The retry passes Scientific, so it cannot recurse again. When the regex already
                // switched engineType to Scientific, no retry happens.
                if (engineType == ExpressionEngineType.Default)
                    result = Evaluate(stringExpression, ExpressionEngineType.Scientific);
            }
            catch (OverflowException) { }
            catch (DivideByZeroException) { }
            catch { }

            return result;
        }

        /// <summary>
        /// Pads every character except uppercase letters, digits, commas, dots and whitespace with
        /// spaces, then collapses whitespace. For "10/(0)", this gives "10 / ( 0 ) ", then "10 / 0
        /// ", which contains "/ 0 ", so the result is true. "10/05" gives "10 / 05 " and is not
        /// flagged.
        /// </summary>
        public static bool DetectException(string stringExpression)
        {
            if (stringExpression.Contains("/"))
            {
                var operatorsApplied = _operatorRegEx.Replace(stringExpression, " $0 ");
                // The appended space lets a zero at the very end still match "/ 0 ". " 0.0 " and
                // "( 0 )" are folded to a plain 0 first.
                var zeroes = _whiteSpaceRegEx.Replace(operatorsApplied + " ", " ")
                    .Replace(" 0.0 ", " 0 ")
                    .Replace("( 0 )", "0");
                if (zeroes.Contains("/ 0 "))
                    return true;
            }
            return false;
        }

        static readonly Regex _scientificExpressionRegex = new Regex(@"(\^|round\(|root\(|log\(|abs\()", RegexOptions.Compiled);
        static readonly Regex _operatorRegEx = new Regex(@"[^A-Z,0-9,.\s]", RegexOptions.Compiled);
        static readonly Regex _whiteSpaceRegEx = new Regex(@"\s+", RegexOptions.Compiled);
    }
}
