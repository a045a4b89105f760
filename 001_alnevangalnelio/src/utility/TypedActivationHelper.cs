/*
 * Builds, on the first Create call for a given T and TArg, a compiled delegate that calls T's
 * public constructor taking a TArg, and reuses it for every later call of that closed type.
 */
using System;
using System.Linq.Expressions;

namespace alnevan.galnelio.utility
{
    /// <summary>
    /// Creates a T through its constructor that takes one TArg, compiled once per closed type.
    /// </summary>
    public static class TypedActivationHelper<T, TArg>
    {
        private static Func<TArg, T> _activator;

        public static T Create(TArg arg)
        {
            if (_activator == null)
            {
                var constructor = typeof(T).GetConstructor(new[] { typeof(TArg) });
                // An abstract T, or a T with no such public constructor, throws
                // MissingMethodException here before anything is cached, so each later call checks
                // again.
                if (constructor == null || typeof(T).IsAbstract)
                {
                    throw new MissingMethodException(typeof(T).FullName, ".ctor(" + typeof(TArg).Name + ")");
                }
                var parameter = Expression.Parameter(typeof(TArg), "arg");
                _activator = Expression.Lambda<Func<TArg, T>>(Expression.New(constructor, parameter), parameter).Compile();
            }
            return _activator(arg);
        }
    }
}
