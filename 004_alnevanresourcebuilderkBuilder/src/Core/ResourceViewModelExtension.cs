/*
 * Merges a view model's own resources with those provided by its nearest
 * IProvideResourcesViewModel ancestor.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Services;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Core
{
    public static class ResourceViewModelExtension
    {
        public static IEnumerable<TResource> JoinAncestorProvidedResources<TResource>(
            this IViewModel viewModel, IEnumerable<TResource> resources
        )
        {
            IProvideResourcesViewModel ancestor = viewModel.GetAncestorViewModel<
                IProvideResourcesViewModel
            >(int.MaxValue);

            // Null resources with no ancestor give an empty sequence, and null resources give just
            // the ancestor's. With no ancestor, only the view model's own resources are returned.
            // Otherwise Union joins both and drops duplicates.
            return resources == null ? (ancestor == null ? Enumerable.Empty <TResource>() : ancestor.ProvideResources<TResource>()) : ( ancestor ==null) ? resources :  resources.Union(ancestor.ProvideResources<TResource>());
        }
    }
}
