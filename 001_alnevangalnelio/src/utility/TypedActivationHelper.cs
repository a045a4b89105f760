using System;
using System.Linq.Expressions;

namespace alnevan.galnelio.utility
{
    /// <summary>
    /// Creates a T through its public constructor that takes one TArg; the constructor is found
    /// once per pair of types and compiled into a delegate.
    /// </summary>
    public static class TypedActivationHelper<T, TArg>
    {
        private static readonly Lazy<Func<TArg, T>> _create = new Lazy<Func<TArg, T>>(compile);

        public static T Create(TArg argument)
        {
            return _create.Value(argument);
        }

        private static Func<TArg, T> compile()
        {
            var constructor = typeof(T).GetConstructor(new[] { typeof(TArg) });
            if (constructor == null)
            {
                throw new MissingMethodException(typeof(T).FullName, ".ctor(" + typeof(TArg).Name + ")");
            }
            var parameter = Expression.Parameter(typeof(TArg), "argument");
            return Expression.Lambda<Func<TArg, T>>(Expression.New(constructor, parameter), parameter).Compile();
        }
    }
}
