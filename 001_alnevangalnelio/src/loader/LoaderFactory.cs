/*
 * Resolves and caches, for each type, the loader class declared by its LoaderAttribute, and builds
 * loader instances from that cache.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace alnevan.galnelio.loader
{ 
  public static class LoaderFactory
  {
    private static readonly IDictionary<Type, Type> _loaders;

    static LoaderFactory()
    {
      _loaders = new ConcurrentDictionary<Type, Type>();
    }

    public static bool HasLoader<T>() where T : class 
    {
      return ResolveLoaderAttribute<T>(false);
    }

    /// <summary>
    /// Creates a new loader on every call through the parameterless constructor and throws
    /// LoaderException when the type has no LoaderAttribute.
    /// </summary>
    public static LoaderBase<T> ResolveLoader<T>() where T : class, new()
    {
      if (!_loaders.ContainsKey(typeof(T)))
        ResolveLoaderAttribute<T>();

      return (LoaderBase<T>)Activator.CreateInstance(_loaders[typeof(T)]);
    }

    public static bool ResolveLoaderAttribute<T>(bool throwUndefinedLoader = true)
    {
      // The key is checked again inside the lock, so two threads racing for the same type add it
      // only once. Types without an attribute are not cached, so every lookup for them repeats the
      // reflection.
      if (!_loaders.ContainsKey(typeof(T)))
      {
        lock (_loaders)
        {
          if (!_loaders.ContainsKey(typeof(T)))
          {
            var loaderType = LoaderHelper.GetLoaderType(typeof(T));

            if (loaderType == null)
            {
              if (throwUndefinedLoader)
                throw new LoaderException($"LoaderAttribute not defined on type {typeof(T)}");

              return false;
            }
            
            _loaders.Add(typeof(T), loaderType);
          }
        }
      }
      
      return true;
    }
  }
}
