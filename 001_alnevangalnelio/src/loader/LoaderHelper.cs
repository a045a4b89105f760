/*
 * Reflection helpers that link objects to their loaders through LoaderAttribute. They find a
 * value's loader type, build a loader with or without a session, turn values into XML strings, and
 * turn XML strings back into entity sets.
 */
using System;
using System.Xml.Linq;

using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.session;

namespace alnevan.galnelio.loader
{
  public class LoaderHelper
  {
    public const string LoaderClass = "LoaderClass";

    /// <summary>
    /// Returns null when the value is null, has no LoaderAttribute, or its loader has no usable
    /// constructor. Otherwise it calls, through reflection, the loader's CreateXml overload for the
    /// value's runtime type.
    /// </summary>
    public static string CreateXmlString(SessionInstance sessionInstance, object parameterValue)
    {
      var loaderType = getLoaderType(parameterValue);
      if (loaderType != null)
      {
        object loader = getLoader(sessionInstance, loaderType);
        if (loader != null)
          return (loader.GetType().GetMethod("CreateXml", new[] { parameterValue.GetType() }).Invoke(loader, new[] { parameterValue }) as XElement).ToString();
      }

      return null;
    }

    public static object CreateFromXmlString(SessionInstance sessionInstance, string xmlString)
    {
      var xmlElement = XElement.Parse(xmlString);

      // Name.ToString includes any namespace in braces, so only Entity and EntitySet roots without
      // a namespace match. Any other root returns null, and malformed text makes XElement.Parse
      // throw.
      switch (xmlElement.Name.ToString())
      {
        case "Entity" when xmlElement.Name.LocalName == "Entity":
          //to support loading of stub entities (entities w/o any properties)
          var entityLoader = new EntityLoader(sessionInstance);
          var entity = entityLoader.CreateFromXml(xmlElement);

          // A single entity is wrapped in an EntitySet, so both cases give callers the same type.
          return new EntitySet {Entities = {entity}};
          
        case "EntitySet":
          if(xmlElement.Name.LocalName == "EntitySet")
            return new EntitySetLoader(sessionInstance).CreateFromXml(xmlElement);
          break;
      }

      return null;
    }

    public static bool IsLoaderType(object value)
    {
      return value != null && null != getLoaderType(value);
    }

    public static Type GetLoaderType<T>()
    {
      return GetLoaderType(typeof(T));
    }

    public static Type GetLoaderType(Type type)
    {
      // inherit is false, so an attribute declared only on a base class is not found.
      var attributes = type.GetCustomAttributes(typeof(LoaderAttribute), false);
      if (attributes?.Length > 0 && attributes[0] is LoaderAttribute)
        return (attributes[0] as LoaderAttribute).LoaderType;

      return null;
    }

    static Type getLoaderType(object parameterValue)
    {
      if (parameterValue == null)
        return null;

      return GetLoaderType(parameterValue.GetType());
    }

    static object getLoader(SessionInstance sessionInstance, Type loaderType)
    {
      object loader = null;

      var sessionConstructor = loaderType.GetConstructor(new[] { typeof(SessionInstance) });
      // The session constructor is used only when a session is also supplied. Otherwise the
      // parameterless constructor is used, and the result is null if neither exists.
      if (null != sessionConstructor && null != sessionInstance)
        loader = sessionConstructor.Invoke(new object[] { sessionInstance });
      else
      {
        // Detect and try to create a loader that has a default constructor (takes no parameters)
        var defaultConstructor = loaderType.GetConstructor(Type.EmptyTypes);
        if (null != defaultConstructor)
          loader = defaultConstructor.Invoke(new object[] { });
      }
      return loader;
    }
  }
}
