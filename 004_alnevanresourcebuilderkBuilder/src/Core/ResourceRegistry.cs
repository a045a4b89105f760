/*
 * Builds a registry of ViewModelInfo entries that says which view model serves each resource type,
 * separately for each pair of base view model and base resource types. The static constructor
 * first registers every concrete, non-generic view model found in the base view model's assembly.
 * It then registers a generated dynamic view model for each bindable resource type in the resource
 * assembly that none of those view models already covers. Callers look entries up by resource type
 * to create view models, list display names or show a selection prompt. IncludeResource adds
 * entries later without duplicating an existing type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using Caliburn.Micro;

using alnevan.galnelio.utility;

namespace alnevan.resourcebuilder.kBuilder.Core
{
    public static class ResourceRegistry<TBaseResourceViewModel, TBaseResource>
        where TBaseResourceViewModel : IResourceViewModel<TBaseResource>
        where TBaseResource : class
    {



        /// <summary>
        /// Static fields belong to each closed generic type, so every
        /// TBaseResourceViewModel/TBaseResource pair keeps its own list.
        /// </summary>
        static List<IViewModelInfo> _viewModelRegistry = new List<IViewModelInfo>();

        static ResourceRegistry()
        {
            Type genericInfoType = typeof(ViewModelInfo<,,>);
            Type viewBaseType = typeof(TBaseResourceViewModel);

            // Candidate explicit view models are the concrete, non-generic types from the base
            // view model's own assembly that are assignable to it.
            Type[] viewModelTypes = viewBaseType.Assembly.GetTypes().Where(p => (viewBaseType.IsAssignableFrom(p) && !p.IsAbstract && !p.IsGenericType)).ToArray();

            Type resourceType = typeof(TBaseResource);
            List<Type> reflectedResourceTypes;
            // When the base resource is Propertied itself, no resource types are scanned, so only
            // explicit view models are registered.
            if (resourceType == typeof(galnelio.property.Propertied))
            {
                reflectedResourceTypes = new List<Type>();
            }
            else
            {
                reflectedResourceTypes = resourceType.Assembly.GetTypes()
                .Where(p =>
                {
                    // A resource type qualifies only if it is concrete, non-generic, lacks
                    // AbstractAttribute and carries BindableAttribute with Bindable true. A
                    // missing attribute counts as false.
                    if (!resourceType.IsAssignableFrom(p) || p.IsAbstract || p.GetCustomAttribute<galnelio.resourcebuilder.attribute.AbstractAttribute>() != null || p.IsGenericType)
                        return false;

                    System.ComponentModel.BindableAttribute attr = p.GetCustomAttribute<System.ComponentModel.BindableAttribute>();

                    return attr != null ? attr.Bindable : false;
                })
                .ToList();

                // Walks backwards so RemoveAt does not shift entries still to be visited. A
                // resource type is dropped when some explicit view model handles it, judged by
                // that view model's own declared public Resource property type or, failing that,
                // its generic base type's first argument.
                for (int i = reflectedResourceTypes.Count - 1; i >= 0; i--)
                {
                    if (viewModelTypes.Any(rt => {
                        Type rs = rt.GetProperty("Resource", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)?.PropertyType;

                        if (rs == null && rt.BaseType.IsGenericType)
                        {
                            rs = rt.BaseType.GetGenericArguments()[0];
                        }                            
                        if (rs == reflectedResourceTypes[i])
                            return true;

                        return false;
                    }))
                    {
                        reflectedResourceTypes.RemoveAt(i);
                    }
                }
            }
            foreach (Type vmType in viewModelTypes)
            {
                // The ViewModelInfo arguments are the view model, its resource type and the base
                // resource. Here the generic base's first argument takes precedence over the
                // declared Resource property, which is the reverse of the order used in the filter
                // above.
                Type[] genericArgs = new Type[] { vmType, vmType.BaseType.IsGenericType ? vmType.BaseType.GenericTypeArguments[0] : vmType.GetProperty("Resource", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly).PropertyType, resourceType };
                Type genericVMType = genericInfoType.MakeGenericType(genericArgs);

                _viewModelRegistry.Add(Activator.CreateInstance(genericVMType) as IViewModelInfo);
            }

            foreach (Type resourceViewModelType in reflectedResourceTypes)
            {
                // Each remaining resource type gets a generated view model type closed over it,
                // registered only if that type fits the base view model type. Failures go to the
                // shell output instead of aborting the static constructor.
                Type genericViewModelType = Dynamic.DynamicViewModel.GetDynamicViewModelType(resourceViewModelType).MakeGenericType(new Type[] { resourceViewModelType });

                if (viewBaseType.IsAssignableFrom(genericViewModelType))
                {
                    try
                    {
                        Type[] genericArgs = new Type[] { genericViewModelType, resourceViewModelType, resourceType};
                        Type genericVMType = genericInfoType.MakeGenericType(genericArgs);
                        _viewModelRegistry.Add(Activator.CreateInstance(genericVMType) as IViewModelInfo);
                    }
                    catch (Exception ex)
                    {
                        IoC.Get<Shell.ShellViewModel>().Output("Erorr occurred loading type: " + ex, true);
                    }
                }
            }
        }

      
        public static void IncludeResource<TResourceViewModel,TResource>()
                   where TResourceViewModel : TBaseResourceViewModel
                   where TResource : class, TBaseResource, new()
        {
            Type type = typeof(TResource);

            // For a generic resource type, the check uses its base type.
            if (type.IsGenericType)
                type = type.BaseType;

            // Returns without adding when an entry already reports the type, so repeated calls add
            // nothing.
            if (IsTypeRegistered(type))
                return;

            _viewModelRegistry.Add(new ViewModelInfo< TResourceViewModel, TResource, TBaseResource>());
        }
        public static bool IsTypeRegistered(Type type)
        {
           return _viewModelRegistry.Any(i => i.Type == type);
        }

        public static IViewModelInfo GetInfo(Type type)
        {
            // Returns null when no entry matches.
            return _viewModelRegistry.FirstOrDefault(i => i.Type == type);
        }

        /// <summary>
        /// Passing no resource makes the ViewModelInfo build a new one.
        /// </summary>
        public static TBaseResourceViewModel Create(Type type) => Create(type, null);

        /// <summary>
        /// Looks up the resource's runtime type, not TBaseResource.
        /// </summary>
        public static TBaseResourceViewModel Create(TBaseResource resource) => Create(resource.GetType(), resource);
        private static TBaseResourceViewModel Create(Type type, TBaseResource resource)
        {
            TBaseResourceViewModel viewModel = (TBaseResourceViewModel)_viewModelRegistry.FirstOrDefault(i => i.Type == type)?.Create(resource);

            // Unknown types are reported on the shell output and yield null rather than an
            // exception.
            if (viewModel == null)
                IoC.Get<Shell.ShellViewModel>().Output($"Unknown {typeof(TBaseResource).Name} '{type}'.", true);

            return viewModel;
        }

        public static IEnumerable<string> GetDisplayNames()
        {
            return _viewModelRegistry.Select(i => i.DisplayName);
        }

        public static IEnumerable<IViewModelInfo> GetTypes()
        {
            return _viewModelRegistry.AsEnumerable();
        }

        public static Shell.PromptSelectionViewModel<
            IViewModelInfo
        > ShowPrompt(
            string title,
            string message,
            string inputRequiredMessage,
            Func<string, bool> validation = null,
            Func<
                IEnumerable<IViewModelInfo>, 
                IEnumerable<IViewModelInfo>
            > filter = null)
        {
            // Candidates are sorted by display name and optionally narrowed by the caller's
            // filter.
            IEnumerable<IViewModelInfo> makeable = ResourceRegistry<
                TBaseResourceViewModel, 
                TBaseResource
            >.GetTypes().OrderBy(vmi => vmi.DisplayName).AsEnumerable();

            if (filter != null)
                makeable = filter(makeable);

            Shell.PromptSelectionViewModel<
                IViewModelInfo
            > vm = new Shell.PromptSelectionViewModel<
                IViewModelInfo
            >(makeable)
            {
                
                DisplayMemberPath = nameof(IViewModelInfo.DisplayName)
            };

            // With exactly one candidate, it is selected and confirmed at once without showing a
            // dialog. Otherwise the shell's input prompt is shown. The prompt view model is
            // returned either way, so the caller can read SelectedItem.
            if (makeable.Count() == 1)
            {
                vm.SelectedItem = makeable.FirstOrDefault();
                vm.OK();
            }
            else
            {
                IoC.Get<Shell.ShellViewModel>().ShowInput(title, message, inputRequiredMessage, validation, promptViewModel: vm);
            }

            return vm;
        }
    }
}
