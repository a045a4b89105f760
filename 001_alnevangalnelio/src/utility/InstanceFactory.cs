/*
 * Creates objects of a runtime type by compiling constructor calls into cached delegates. The
 * typed overloads go to InstanceFactoryGeneric, which fills unused argument slots with
 * TypeToIgnore, finds the public constructor taking the remaining generic types, and caches a
 * compiled Func per target type. The params overload keys its cache on the target type and the
 * runtime types of up to three arguments, then compiles a bridge that casts each object and calls
 * the four-parameter generic CreateInstance. Null arguments or more than three arguments go to
 * Activator instead.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace alnevan.galnelio.utility
{
    /// <summary>
    /// A marker type that fills unused generic argument slots; slots of this type are left out of
    /// the constructor signature.
    /// </summary>
    public class TypeToIgnore
    {
    }

    public static class InstanceFactory
    {
        /// <summary>
        /// The key holds the target type plus the runtime types of the three arguments, with
        /// TypeToIgnore for each absent one.
        /// </summary>
        private static ConcurrentDictionary<Tuple<Type, Type, Type, Type>, CreateDelegate> cachedFuncs =
            new ConcurrentDictionary<Tuple<Type, Type, Type, Type>, CreateDelegate>();

        /// <summary>
        /// The bridge's shape is the target type plus three boxed arguments.
        /// </summary>
        private delegate object CreateDelegate(Type type, object arg1, object arg2, object arg3);

        public static object CreateInstance(Type type)
        {
            // With all three slots ignored, the parameterless constructor is the one looked up.
            return InstanceFactoryGeneric<TypeToIgnore, TypeToIgnore, TypeToIgnore>.CreateInstance(type, null, null, null);
        }

        public static object CreateInstance<TArg1>(Type type, TArg1 arg1)
        {
            return InstanceFactoryGeneric<TArg1, TypeToIgnore, TypeToIgnore>.CreateInstance(type, arg1, null, null);
        }

        public static object CreateInstance<TArg1, TArg2>(Type type, TArg1 arg1, TArg2 arg2)
        {
            return InstanceFactoryGeneric<TArg1, TArg2, TypeToIgnore>.CreateInstance(type, arg1, arg2, null);
        }

        public static object CreateInstance<TArg1, TArg2, TArg3>(Type type, TArg1 arg1, TArg2 arg2, TArg3 arg3)
        {
            return InstanceFactoryGeneric<TArg1, TArg2, TArg3>.CreateInstance(type, arg1, arg2, arg3);
        }

        //Generic version of construct instance
        public static object CreateInstance(Type type, params object[] args)
        {
            // A null args array is treated the same as no arguments.
            if (args == null)
                return CreateInstance(type);

            // A null argument has no runtime type for the key, and the generic path has only three
            // slots, so Activator resolves these cases.
            if (args.Length > 3 || (args.Length > 0 && args[0] == null)
                                || (args.Length > 1 && args[1] == null)
                                || (args.Length > 2 && args[2] == null))
            {
                return Activator.CreateInstance(type, args);
            }

            object arg1 = args.Length > 0 ? args[0] : null;
            object arg2 = args.Length > 1 ? args[1] : null;
            object arg3 = args.Length > 2 ? args[2] : null;
            // For example, CreateInstance(typeof(Foo), "x", 5) gives the key (Foo, String, Int32,
            // TypeToIgnore).
            var key = Tuple.Create(type, arg1?.GetType() ?? typeof(TypeToIgnore),
                arg2?.GetType() ?? typeof(TypeToIgnore), arg3?.GetType() ?? typeof(TypeToIgnore));
            if (cachedFuncs.TryGetValue(key, out CreateDelegate func))
            {
                return func(type, arg1, arg2, arg3);
            }

            // Two threads missing at once may each compile a bridge; each uses its own, and the
            // cache keeps whichever was added first.
            var cachedFunc = CacheFunc(key);
            return cachedFunc(type, arg1, arg2, arg3);
        }

        private static CreateDelegate CacheFunc(Tuple<Type, Type, Type, Type> key)
        {
            var argTypes = new[] {key.Item1, key.Item2, key.Item3, key.Item4};
            // This picks the single public CreateInstance with four parameters, the generic
            // three-argument overload, and closes it over the runtime argument types; Single
            // throws if another four-parameter CreateInstance is added.
            MethodInfo method = typeof(InstanceFactory)
                .GetMethods()
                .Where(m => m.Name == nameof(CreateInstance))
                .Where(m => m.GetParameters().Count() == 4)
                .Single()
                .MakeGenericMethod(key.Item2, key.Item3, key.Item4);

            List<ParameterExpression> parameters = new List<ParameterExpression>();
            parameters.Add(Expression.Parameter(typeof(Type))); // Parameter for Contract
            for (int i = 0; i < 3; i++)
                parameters.Add(Expression.Parameter(typeof(object))); // Parameters for generic method

            List<Expression> callParameters = new List<Expression>();
            callParameters.Add(parameters[0]); // first is for contract parameter
            for (int i = 1; i < 4; i++)
            {
                // argTypes[1..3] line up with parameters[1..3], so each boxed argument is cast to
                // its runtime type, and an absent one becomes a null TypeToIgnore.
                callParameters.Add(Expression.Convert(parameters[i], argTypes[i]));
            }

            var lambda = Expression.Lambda<CreateDelegate>(Expression.Call(method, callParameters), parameters)
                .Compile();
            cachedFuncs.TryAdd(key, lambda);
            return lambda;
        }
    }

    public static class InstanceFactoryGeneric<TArg1, TArg2, TArg3>
    {
        /// <summary>
        /// Each combination of generic arguments gets its own static cache, keyed here only by the
        /// target type.
        /// </summary>
        private static ConcurrentDictionary<Type, Func<TArg1, TArg2, TArg3, object>> cachedFuncs =
            new ConcurrentDictionary<Type, Func<TArg1, TArg2, TArg3, object>>();

        public static object CreateInstance(Type type, TArg1 arg1, TArg2 arg2, TArg3 arg3)
        {
            if (cachedFuncs.TryGetValue(type, out Func<TArg1, TArg2, TArg3, object> func))
            {
                return func(arg1, arg2, arg3);
            }

            // Only the argument types shape the compiled delegate; the values are passed along but
            // not used in building it.
            var cachedFunc = CacheFunc(type, arg1, arg2, arg3);
            return cachedFunc(arg1, arg2, arg3);
        }

        private static Func<TArg1, TArg2, TArg3, object> CacheFunc(Type type, TArg1 arg1, TArg2 arg2, TArg3 arg3)
        {
            List<Type> contractArgs = new List<Type>();
            // The constructor signature is the non-ignored generic types in order. Take below
            // assumes ignored slots only trail, which every typed overload keeps.
            if (typeof(TArg1) != typeof(TypeToIgnore))
                contractArgs.Add(typeof(TArg1));
            if (typeof(TArg2) != typeof(TypeToIgnore))
                contractArgs.Add(typeof(TArg2));
            if (typeof(TArg3) != typeof(TypeToIgnore))
                contractArgs.Add(typeof(TArg3));

            List<ParameterExpression> parameters = new List<ParameterExpression>()
            {
                Expression.Parameter(typeof(TArg1)),
                Expression.Parameter(typeof(TArg2)),
                Expression.Parameter(typeof(TArg3)),
            };

            // If no public constructor matches, ctor is null and building the expression below
            // fails.
            var ctor = type.GetConstructor(contractArgs.ToArray());
            // The lambda accepts all three parameters but passes only the first contractArgs.Count
            // of them to the constructor.
            List<ParameterExpression> list = parameters.Take(contractArgs.Count).ToList();
            var lambda = Expression.Lambda<Func<TArg1, TArg2, TArg3, object>>(
                Expression.New(ctor, list), parameters).Compile();
            // If another thread cached a delegate first, this one is still returned and used for
            // the current call.
            cachedFuncs.TryAdd(type, lambda);
            return lambda;
        }
    }
}
