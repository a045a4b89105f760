/*
 * Converts a value to T with Convert.ChangeType; for example, "42" becomes the int 42. Values that
 * cannot be converted throw.
 */
using System;

namespace alnevan.resourcebuilder.kBuilder.Core
{
  public static class Type<T>
  {
    public static T Convert(object value)
    {
      return (T)System.Convert.ChangeType(value, typeof(T));
    }
  }
}
