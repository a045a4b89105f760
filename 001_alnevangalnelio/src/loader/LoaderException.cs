/*
 * Raised by loader lookup when a type has no LoaderAttribute.
 */
using System;

namespace alnevan.galnelio.loader
{
  public class LoaderException : Exception
  {
    public LoaderException(string message)
      : base(message)
    {
    }
  }
}
