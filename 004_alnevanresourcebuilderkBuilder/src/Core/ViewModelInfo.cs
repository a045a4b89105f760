/*
 * Describes one resource type and how to build its view model, for use by the registry. The
 * constructor compiles activators for the view model's first public constructor and for the
 * resource's parameterless and single-string constructors, then derives a display name. Create
 * wraps a given resource in a view model, or builds a new resource first.
 */
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core.Documentation;
using alnevan.resourcebuilder.kBuilder.Shell;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace alnevan.resourcebuilder.kBuilder.Core
{

    [DebuggerDisplay("{DisplayName}")]
    public class ViewModelInfo<
            TResourceViewModel,
            TResource,
            TBaseResource> : IViewModelInfo where TResourceViewModel : IViewModel
                                           where TResource : class
        {

            /// <summary>
            /// Invoked with the resource as its argument, so the view model's first constructor is
            /// expected to take it.
            /// </summary>
            ActivationHelper.ObjectActivator<TResourceViewModel> _activator;

            /// <summary>
            /// Either may be null when the resource type lacks that constructor.
            /// </summary>
            ActivationHelper.ObjectActivator<TResource> _defaultResourceActivator, _stringResourceActivator;

            public string DisplayName { get; protected set; }

            /// <summary>
            /// Registry lookups match on this resource type.
            /// </summary>
            public Type Type => typeof(TResource);

            public Type ViewModelType => typeof(TResourceViewModel);

            public ViewModelInfo()
            {
                var ctor = typeof(TResourceViewModel).GetConstructors().First();

                _activator = ActivationHelper.GetActivator<TResourceViewModel>(ctor);

                Type resourceType = typeof(TResource);
                ConstructorInfo defaultConstructor = resourceType.GetConstructor(Type.EmptyTypes);
                ConstructorInfo nameConstructor = resourceType.GetConstructor(new Type[] { typeof(string) });

                if (defaultConstructor != null)
                    _defaultResourceActivator = ActivationHelper.GetActivator<TResource>(defaultConstructor);

                if (nameConstructor != null)
                    _stringResourceActivator = ActivationHelper.GetActivator<TResource>(nameConstructor);

                var abstractResourceType = typeof(TBaseResource);
                string baseTypeName = abstractResourceType.Name;
                var trimName = ((galnelio.resourcebuilder.attribute.TrimBaseNameAttribute)abstractResourceType.GetCustomAttribute(typeof(galnelio.resourcebuilder.attribute.TrimBaseNameAttribute)))!=null;

                // Generic resource types are named after their base type. The spaced type name is
                // replaced by the documented name when one exists. The base type's name is then
                // trimmed from the end when the base carries TrimBaseName, or when this is a
                // different type whose name is not just the base name.
                if (resourceType.IsGenericType)
                    resourceType = resourceType.BaseType;

                DisplayName = resourceType.Name.ToPascalCaseSpaced();
                

                var doc = Documentation.Documentation.GetDocumentation(resourceType);
                if (doc != DocumentationInfo.Empty && !String.IsNullOrEmpty(doc.Name))
                    DisplayName = doc.Name;

                if (trimName || (resourceType != abstractResourceType && DisplayName != baseTypeName))
                    DisplayName = DisplayName.TrimEnd(baseTypeName).Trim();
            }

            public IViewModel Create(object resource, string name = null)
            {
                bool needsInit = false;
                var res = (TResource)resource;
                // A null resource means a new one is built. The string constructor is used when a
                // name is given and that constructor exists, otherwise the parameterless one. Only
                // view models around such new resources get OnViewModelCreated.
                if (res == null)
                {
                    needsInit = true;
                    if (name == null || _stringResourceActivator == null)
                    {
                        res = _defaultResourceActivator();
                    }
                    else
                    {
                        res = _stringResourceActivator(name);
                    }
                }
                
                TResourceViewModel viewModel = _activator(res);
                if (needsInit && viewModel is IViewModelCreated vmc)
                    vmc.OnViewModelCreated();

                return viewModel;
            }

            public override string ToString()
            {
               return DisplayName;
            }
        }
}
