/*
 * Attribute naming the loader class that LoaderHelper looks up for a type.
 */
using System;

namespace alnevan.galnelio.loader
{
  public class LoaderAttribute : Attribute
  {
    public Type LoaderType { get; protected set; }

    public LoaderAttribute(Type loaderType)
    {
      LoaderType = loaderType;
    }
  }
}
