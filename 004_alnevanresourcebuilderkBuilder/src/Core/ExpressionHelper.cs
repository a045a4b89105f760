/*
 * Extracts a property name from a lambda. For example, () => item.Size yields "Size". The
 * LambdaExpression overload does the checks.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;


namespace alnevan.resourcebuilder.kBuilder.Core
{
  public static class ExpressionHelper
  {
    public static string GetPropertyName<T>(this Expression<Func<T>> expression)
    {
      return GetPropertyNameInternal(expression);
    }


    private static string GetPropertyNameInternal(LambdaExpression expression)
    {
      // A body that is not a member access, such as a method call, throws here. A member access
      // that resolves to a field throws at the next check.
      if (expression.Body is not MemberExpression memberExpression)
      {
        throw new ArgumentException(string.Format("Expression '{0}' refers to a method, not a property.", expression));
      }

      if (memberExpression.Member is not PropertyInfo propertyInfo)
      {
        throw new ArgumentException(string.Format("Expression '{0}' refers to a field, not a property.", expression));
      }

      return propertyInfo.Name;
    }
  }
}
