using System;
using System.Collections.Generic;
using System.Reflection;

namespace alnevan.galnelio.utility
{
    /// <summary>
    /// Finds the concrete types of T in an assembly and creates them by the name a user gives,
    /// through one bound constructor.
    /// </summary>
    public class ActivationRegistry<T>
    {
        private readonly Func<string, string> _userInputToClassName;
        private readonly Func<string, string> _lastClassNameToUserInput;
        private readonly Dictionary<string, Type> _types = new Dictionary<string, Type>();
        private readonly Dictionary<Type, ConstructorInfo> _constructors = new Dictionary<Type, ConstructorInfo>();

        public ActivationRegistry(Func<string, string> userInputToClassName, Func<string, string> lastClassNameToUserInput)
        {
            _userInputToClassName = userInputToClassName;
            _lastClassNameToUserInput = lastClassNameToUserInput;
        }

        /// <summary>
        /// Registers every non-abstract class of the assembly that is a T, under the user input its
        /// class name maps to. The first type found for a name keeps it.
        /// </summary>
        public void FillRegistry(Assembly assembly)
        {
            foreach (var type in assembly.GetTypes())
            {
                if (!type.IsClass || type.IsAbstract || type.ContainsGenericParameters || !typeof(T).IsAssignableFrom(type))
                {
                    continue;
                }
                var key = _userInputToClassName(_lastClassNameToUserInput(type.Name));
                if (!_types.ContainsKey(key))
                {
                    _types.Add(key, type);
                }
            }
        }

        /// <summary>
        /// Picks, for every registered type, the constructor taking these parameter types; a type
        /// without one cannot be created.
        /// </summary>
        public void BindConstructor(params Type[] parameterTypes)
        {
            _constructors.Clear();
            foreach (var type in _types.Values)
            {
                var constructor = type.GetConstructor(parameterTypes);
                if (constructor != null)
                {
                    _constructors[type] = constructor;
                }
            }
        }

        /// <summary>
        /// A new instance of the type registered for the user input, or the default when no type
        /// or bound constructor matches.
        /// </summary>
        public T Create(string userInput, params object[] args)
        {
            if (userInput == null || !_types.TryGetValue(_userInputToClassName(userInput), out var type)
                || !_constructors.TryGetValue(type, out var constructor))
            {
                return default;
            }
            return (T)constructor.Invoke(args);
        }
    }
}
