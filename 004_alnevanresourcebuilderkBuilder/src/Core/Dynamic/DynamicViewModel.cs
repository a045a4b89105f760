using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.resourcebuilder.kBuilder.Core.Dynamic
{
    /// <summary>
    /// The registry of dynamic models. A model is a resource class marked [Bindable(true)]; its
    /// properties are its [Bindable(true)] getter methods (no parameters), each paired with the
    /// setter method of the same name that takes the getter's type.
    /// </summary>
    public static class DynamicViewModel
    {
        private static readonly ConcurrentDictionary<Type, IReadOnlyList<DynamicPropertyInfo>> PropertyInfos = new ConcurrentDictionary<Type, IReadOnlyList<DynamicPropertyInfo>>();
        private static readonly ConcurrentDictionary<Type, Type> ViewModelTypes = new ConcurrentDictionary<Type, Type>();
        private static IReadOnlyList<Type> _models;

        /// <summary>
        /// Finds the models and reads their properties once, off the UI thread.
        /// </summary>
        public static Task Initialize()
        {
            return Task.Run(() =>
            {
                foreach (var model in Models)
                {
                    GetPropertyInfos(model);
                }
            });
        }

        public static IEnumerable<Tuple<Type, IEnumerable<DynamicPropertyInfo>>> GetDynamicModels()
        {
            return Models.Select(m => Tuple.Create(m, (IEnumerable<DynamicPropertyInfo>)GetPropertyInfos(m)));
        }

        public static bool HasModel(Type type)
        {
            return type.IsClass && type.GetCustomAttribute<BindableAttribute>()?.Bindable == true;
        }

        public static IEnumerable<DynamicPropertyInfo> GetPropertyInfos<T>()
        {
            return GetPropertyInfos(typeof(T));
        }

        public static IEnumerable<DynamicPropertyInfo> GetCollectionPropertyInfos<T>()
        {
            return GetPropertyInfos<T>().Where(p => p.IsCollection);
        }

        public static IEnumerable<DynamicPropertyInfo> GetReturnBindablePropertyInfos<T>()
        {
            return GetPropertyInfos<T>().Where(p => p.IsReturnBindable);
        }

        public static bool TryGetPropertyInfo<T>(string name, out DynamicPropertyInfo propertyInfo)
        {
            propertyInfo = GetPropertyInfos<T>().FirstOrDefault(p => p.Name == name);
            return propertyInfo != null;
        }

        public static bool HasPropertyInfo<T>(string name)
        {
            return TryGetPropertyInfo<T>(name, out _);
        }

        /// <summary>
        /// The property marked [DisplayLabel], whose value names an item; null when none is.
        /// </summary>
        public static DynamicPropertyInfo GetDisplayLabel<T>()
        {
            return GetPropertyInfos<T>().FirstOrDefault(p => p.GetCustomAttribute<DisplayLabelAttribute>() != null);
        }

        /// <summary>
        /// The label format of T ([FormattedDisplayLabel]), with property names as tokens; null
        /// when T has none.
        /// </summary>
        public static string GetFormattedDisplayLabel<T>()
        {
            return typeof(T).GetCustomAttribute<FormattedDisplayLabelAttribute>()?.Format;
        }

        /// <summary>
        /// The method of T named by a visibility attribute, taking the given parameter types
        /// (none when null).
        /// </summary>
        public static MethodInfo GetPredicateMethod<T>(string name, Type[] parameterTypes)
        {
            return typeof(T).GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static, null, parameterTypes ?? Type.EmptyTypes, null)
                ?? throw new MissingMethodException(typeof(T).Name, name);
        }

        /// <summary>
        /// The open generic view model type for a resource type: the most specific generic
        /// DynamicViewModel&lt;T&gt; subclass of kBuilder whose constraint the resource type meets,
        /// else DynamicViewModel&lt;T&gt; itself.
        /// </summary>
        public static Type GetDynamicViewModelType(Type resourceType)
        {
            return ViewModelTypes.GetOrAdd(resourceType, type =>
            {
                var candidates = typeof(DynamicViewModel).Assembly.GetTypes()
                    .Where(t => t.IsGenericTypeDefinition && !t.IsAbstract && t.GetGenericArguments().Length == 1 && PassesParameterTo(t, typeof(DynamicViewModel<>)))
                    .Where(t => MeetsConstraints(t.GetGenericArguments()[0], type));
                return candidates
                    .OrderByDescending(t => Depth(t.GetGenericArguments()[0].GetGenericParameterConstraints().FirstOrDefault(c => c.IsClass)))
                    .FirstOrDefault() ?? typeof(DynamicViewModel<>);
            });
        }

        private static IReadOnlyList<Type> Models => _models ??= AppDomain.CurrentDomain.GetAssemblies()
            .Where(a => a.GetName().Name.StartsWith("alnevan.", StringComparison.Ordinal))
            .SelectMany(LoadableTypes)
            .Where(HasModel)
            .ToList();

        private static IReadOnlyList<DynamicPropertyInfo> GetPropertyInfos(Type type)
        {
            return PropertyInfos.GetOrAdd(type, t => t.GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => !m.IsSpecialName && m.ReturnType != typeof(void) && m.GetParameters().Length == 0
                            && m.GetCustomAttribute<BindableAttribute>()?.Bindable == true)
                .GroupBy(m => m.Name)
                .Select(g => g.OrderByDescending(m => Depth(m.DeclaringType)).First())
                .Select(getter => new DynamicPropertyInfo(t, getter, t.GetMethod(getter.Name, BindingFlags.Public | BindingFlags.Instance, null, new[] { getter.ReturnType }, null)))
                .ToList());
        }

        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        private static bool PassesParameterTo(Type genericType, Type genericBase)
        {
            var parameter = genericType.GetGenericArguments()[0];
            for (var type = genericType.BaseType; type != null; type = type.BaseType)
            {
                if (type.IsGenericType && type.GetGenericTypeDefinition() == genericBase)
                {
                    return type.GenericTypeArguments[0] == parameter;
                }
            }
            return false;
        }

        private static bool MeetsConstraints(Type parameter, Type type)
        {
            return parameter.GetGenericParameterConstraints().All(c => !c.ContainsGenericParameters && c.IsAssignableFrom(type));
        }

        private static int Depth(Type type)
        {
            var depth = 0;
            for (; type != null; type = type.BaseType)
            {
                depth++;
            }
            return depth;
        }
    }
}
