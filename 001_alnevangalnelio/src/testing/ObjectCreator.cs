using System;
using System.Linq;
using System.Reflection;

namespace alnevan.galnelio.testing
{
    /// <summary>
    /// Reflects the public constructors of a type and hands out delegates that call them, so a
    /// factory can pick a constructor by its parameter count.
    /// </summary>
    public static class ObjectCreator
    {
        public delegate object Creator(params object[] args);

        public static int NumberOfConstructors(Type type)
        {
            return constructors(type).Length;
        }

        public static Type[] ConstructorParameters(Type type, int constructorIndex)
        {
            return constructors(type)[constructorIndex].GetParameters().Select(p => p.ParameterType).ToArray();
        }

        /// <summary>
        /// Returns null when the type has no public constructor with exactly these parameter types.
        /// </summary>
        public static Creator GetCreator(Type type, Type[] parameters)
        {
            var constructor = type.GetConstructor(parameters);
            if (constructor == null)
            {
                return null;
            }
            return args => constructor.Invoke(args);
        }

        private static ConstructorInfo[] constructors(Type type)
        {
            return type.GetConstructors(BindingFlags.Public | BindingFlags.Instance);
        }
    }
}
