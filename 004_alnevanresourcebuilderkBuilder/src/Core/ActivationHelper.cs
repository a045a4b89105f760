using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace alnevan.resourcebuilder.kBuilder.Core
{
    /// <summary>
    /// Compiles a constructor into a delegate, so view models and resources are created without
    /// reflection on each call.
    /// </summary>
    public static class ActivationHelper
    {
        public delegate T ObjectActivator<T>(params object[] args);

        public static ObjectActivator<T> GetActivator<T>(ConstructorInfo ctor)
        {
            var args = Expression.Parameter(typeof(object[]), "args");
            var arguments = ctor.GetParameters()
                .Select((p, i) => Expression.Convert(Expression.ArrayIndex(args, Expression.Constant(i)), p.ParameterType));
            var body = Expression.Convert(Expression.New(ctor, arguments), typeof(T));
            return Expression.Lambda<ObjectActivator<T>>(body, args).Compile();
        }
    }
}
